/*
 * Declares the state of a Unity menu component that also acts as a Unity Purchasing store
 * listener: scene references wired in the Inspector, plus private runtime flags and numbers. Many
 * controls follow one pattern: a public BoxCollider, a GameObject whose name ends in Shadow, and a
 * private bool whose name ends in Touched. Four groups (Store, MG, Ach and C) share one layout of
 * a page collider, a drag flag, a distance, an offset, a dragged Transform, and upper and lower
 * bound Transforms with default counterparts. The store controller and extension provider are
 * static, so every instance shares them, while all other fields belong to one instance. Private
 * fields are not serialized, so they start at C# defaults each time the component loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public partial class MainMenu : MonoBehaviour, IStoreListener
{
	//Start Menu buttons------------------------------------------------------------------
	public BoxCollider TapToStartButton;
	/// <summary>
	/// Public BoxCollider fields from here on are serialized by Unity and are meant to be wired to
	/// scene objects in the Inspector; any left unassigned is null at runtime.
	/// </summary>
	public BoxCollider LetsPlayButton;
	public BoxCollider OptionsButton;
	public BoxCollider OptionsXButton;
	public BoxCollider MoreGamesButton;
	public BoxCollider MoreGamesXButton;
	public BoxCollider MGArrowRightButton;
	public BoxCollider MGArrowLeftButton;
	public BoxCollider RalnerixGoogleButton;
	public BoxCollider StoreButton;
	public BoxCollider StoreXButton;
	public BoxCollider StoreAdButton;
	public BoxCollider StoreEBButton;
	public BoxCollider StoreBatteryButton;
	public BoxCollider StoreCoinsButton;
	public BoxCollider StoreVPButton;
	public BoxCollider StoreGemsButton;
	public BoxCollider BuyCoinsMoneyButton;
	public BoxCollider CancelCoinsMoneyButton;
	public BoxCollider BuyGemsMoneyButton;
	public BoxCollider CancelGemsMoneyButton;
	/// <summary>
	/// Typed as the legacy Animation component rather than an Animator, so clips are played by name
	/// with no state machine or transitions.
	/// </summary>
	public Animation CardHodler;
	public GameObject Drive;
	public GameObject Ride;
	public GameObject Run;
	/// <summary>
	/// Private and not serialized, so both flags start false on every load and cannot be preset in
	/// the Inspector.
	/// </summary>
	private bool CardsLeft;
	private bool CardsRight;
	public BoxCollider CardRunButton;
	public BoxCollider CardRideButton;
	public BoxCollider CardDriveButton;
	public BoxCollider CardXButton;
	public BoxCollider CardArrowRightButton;
	public BoxCollider CardArrowLeftButton;
	public BoxCollider CarUpgradeButton;
	public BoxCollider CarUpgradeXButton;
	public BoxCollider CarPlayButton;
	public BoxCollider CarXButton;
	public BoxCollider MotorUpgradeButton;
	public BoxCollider MotorUpgradeXButton;
	public BoxCollider MotorPlayButton;
	public BoxCollider MotorXButton;
	public BoxCollider CarGasButton;
	public BoxCollider CarPerfButton;
	public BoxCollider CarEngineButton;
	public BoxCollider UpCarGasButton;
	public BoxCollider UpCarPerfButton;
	public BoxCollider UpCarEngineButton;
	public BoxCollider MotorGasButton;
	public BoxCollider MotorPerfButton;
	public BoxCollider MotorEngineButton;
	public BoxCollider UpMotorGasButton;
	public BoxCollider UpMotorPerfButton;
	public BoxCollider UpMotorEngineButton;
	/// <summary>
	/// Held as GameObject references rather than components, so the field reaches the whole object,
	/// including its active state, but no specific renderer.
	/// </summary>
	public GameObject LetsPlayShadow;
	public GameObject OptionsShadow;
	public GameObject OptionsXShadow;
	public GameObject MoreGamesShadow;
	public GameObject MoreGamesXShadow;
	public GameObject MGArrowRightShadow;
	public GameObject MGArrowLeftShadow;
	public GameObject StoreShadow;
	public GameObject StoreXShadow;
	public GameObject StoreEBShadow;
	public GameObject StoreBatteryShadow;
	public GameObject StoreCoinsShadow;
	public GameObject StoreVPShadow;
	public GameObject StoreAdShadow;
	public GameObject StoreGemsShadow;
	public GameObject BuyCoinsMoneyShadow;
	public GameObject CancelCoinsMoneyShadow;
	public GameObject BuyGemsMoneyShadow;
	public GameObject CancelGemsMoneyShadow;
	public GameObject RalnerixGoogleShadow;
	public GameObject CardRunShadow;
	public GameObject CardRideShadow;
	public GameObject CardDriveShadow;
	public GameObject CardArrowRightShadow;
	public GameObject CardArrowLeftShadow;
	public GameObject CardXShadow;
	public GameObject CarUpgradeShadow;
	public GameObject CarUpgradeXShadow;
	public GameObject CarPlayShadow;
	public GameObject CarXShadow;
	public GameObject MotorUpgradeShadow;
	public GameObject MotorUpgradeXShadow;
	public GameObject MotorPlayShadow;
	public GameObject MotorXShadow;
	/// <summary>
	/// The Red and Dis objects come in six of each, one per car or motor stat: gas, perf and
	/// engine.
	/// </summary>
	public GameObject CarGasRed;
	public GameObject CarPerfRed;
	public GameObject CarEngineRed;
	public GameObject UpCarGasShadow;
	public GameObject UpCarPerfShadow;
	public GameObject UpCarEngineShadow;
	public GameObject MotorGasRed;
	public GameObject MotorPerfRed;
	public GameObject MotorEngineRed;
	public GameObject UpMotorGasShadow;
	public GameObject UpMotorPerfShadow;
	public GameObject UpMotorEngineShadow;
	public GameObject CarGasDis;
	public GameObject CarPerfDis;
	public GameObject CarEngineDis;
	public GameObject MotorGasDis;
	public GameObject MotorPerfDis;
	public GameObject MotorEngineDis;
	//Start Menu buttons------------------------------------------------------------------

	//Game Cycle--------------------------------------------------------------------------
	bool TapToStartButtonTouched;
	/// <summary>
	/// Fields with no access modifier are private in C#, the same as the explicitly private ones
	/// nearby, so these flags are also not serialized and start false.
	/// </summary>
	bool LetsPlayButtonTouched;
	bool OptionsButtonTouched;
  bool OptionsXButtonTouched;
	bool MoreGamesButtonTouched;
	private bool MoreGamesXButtonTouched;
	bool MGArrowRightButtonTouched;
	bool MGArrowLeftButtonTouched;
	bool RalnerixGoogleButtonTouched;
	bool StoreButtonTouched;
	bool StoreXButtonTouched;
	bool StoreAdButtonTouched;
	bool StoreEBButtonTouched;
	bool StoreBatteryButtonTouched;
	bool StoreCoinsButtonTouched;
	bool StoreVPButtonTouched;
	bool StoreGemsButtonTouched;
	bool BuyCoinsMoneyButtonTouched;
	bool CancelCoinsMoneyButtonTouched;
	bool BuyGemsMoneyButtonTouched;
  bool CancelGemsMoneyButtonTouched;
  bool CardRunButtonTouched;
	bool CardRideButtonTouched;
	bool CardDriveButtonTouched;
	bool CardArrowRightButtonTouched;
	bool CardArrowLeftButtonTouched;
	bool CardXButtonTouched;
	bool CarUpgradeButtonTouched;
	bool CarUpgradeXButtonTouched;
  bool CarPlayButtonTouched;
	bool CarXButtonTouched;
	bool MotorUpgradeButtonTouched;
	bool MotorUpgradeXButtonTouched;
	bool MotorPlayButtonTouched;
	bool MotorXButtonTouched;
	bool CarGasButtonTouched;
	bool CarPerfButtonTouched;
	bool CarEngineButtonTouched;
	bool UpCarGasButtonTouched;
	bool UpCarPerfButtonTouched;
	bool UpCarEngineButtonTouched;
	bool MotorGasButtonTouched;
	bool MotorPerfButtonTouched;
	bool MotorEngineButtonTouched;
	bool UpMotorGasButtonTouched;
	bool UpMotorPerfButtonTouched;
	bool UpMotorEngineButtonTouched;

	/// <summary>
	/// Private and not serialized, so it stays null until code looks the Animator up at runtime; it
	/// cannot be assigned in the Inspector.
	/// </summary>
	private Animator MainMenuAC;
	public Camera Cam;
	/// <summary>
	/// Public, so any value set in the Inspector replaces the default false and 0 at load, and any
	/// script holding this component can change them.
	/// </summary>
	public bool Do;
	public float DoDelay;

	//Store Shop
	public BoxCollider StorePage;
	/// <summary>
	/// Store drag state; as private fields these start as false, 0, Vector3.zero and null.
	/// </summary>
	bool StoreDrag;
	float distStore;
	bool draggingStore;
	Vector3 offsetStore;
	Transform toDragStore;
	/// <summary>
	/// Transform is a reference type, so copying one bound field into another shares the same
	/// Transform and its live position rather than taking a snapshot.
	/// </summary>
	public Transform UpperBoundStore;
	public Transform LowerBoundStore;
	public Transform DefaultUpperBoundStore;
	public Transform DefaultLowerBoundStore;
	public Transform ScrollMenuStore;
	//Store Shop

	//More Games Shop
	public BoxCollider MGPage;
	/// <summary>
	/// Same drag layout as the store group, held in separate fields so the two keep independent
	/// state.
	/// </summary>
	bool MGDrag;
	float distMG;
	bool draggingMG;
	Vector3 offsetMG;
	Transform toDragMG;
	public Transform UpperBoundMG;
	public Transform LowerBoundMG;
	public Transform DefaultUpperBoundMG;
	public Transform DefaultLowerBoundMG;
	public Transform ScrollMenuMG;
	/// <summary>
	/// Six separate GameObject fields rather than an array, so each must be wired by hand in the
	/// Inspector.
	/// </summary>
	public GameObject RalnerixSC1;
	public GameObject RalnerixSC2;
	public GameObject RalnerixSC3;
	public GameObject RalnerixSC4;
	public GameObject RalnerixSC5;
	public GameObject RalnerixSC6;
	//More Games Shop

	private bool AdDone;
	private bool StoreBlocked;
	//Game Cycle--------------------------------------------------------------------------

	public TextMesh CoinCounter;
	public TextMesh GemCounter;
	public TextMesh EBCounter;
	public TextMesh PrefTotalCoin;
	public TextMesh PrefTotalGem;
	public TextMesh PlayerRankText;

	//IAP_________________________________________________________________________________________________
	private static IStoreController m_StoreController;// The Unity Purchasing system.
	/// <summary>
	/// Also static and delivered in the same OnInitialized callback as the controller, so the two
	/// are normally set together.
	/// </summary>
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	//Store purchase message & buttons
	public GameObject AdsMessages;
	public GameObject SuccessMessage;
	public GameObject SuccessMessage1;
	public GameObject SuccessUnlock;
	public GameObject SuccessClaimed;
	public GameObject FailedMessage;
	//IAP
	public GameObject IAPMessages;
	public GameObject IAPSuccessValuePack;
	public GameObject IAPSuccess12Gems;
	public GameObject IAPSuccess8Gems;
	public GameObject IAPSuccess680Coins;
	public GameObject IAPSuccessAudiR8;
	public GameObject IAPSuccessLamborghini;
	public GameObject IAPSuccessMotor;
	public GameObject IAPFailed;
	//IAP_________________________________________________________________________________________________

	public Animation MCamHolder;
	public GameObject CHodler;
	public GameObject YoshikoHolder;
	public GameObject MisakiHolder;
	public GameObject ItsukiHolder;

	/// <summary>
	/// Twelve Animator references, one per outfit or character variant, each wired separately in
	/// the Inspector.
	/// </summary>
	public Animator YoshikoDefault;
	public Animator YoshikoSchool;
	public Animator YoshikoHat;
	public Animator YoshikoHeadPhone;
	public Animator Riku;
	public Animator Riku1;
	public Animator MisakiSkirt;
	public Animator MisakiShort;
	public Animator MisakiPants;
	public Animator ItsukiRed;
	public Animator ItsukiBlue;
	public Animator ItsukiWhite;

	/// <summary>
	/// Four info panels held as GameObjects, one more than the three info buttons declared further
	/// down.
	/// </summary>
	public GameObject YoshikoInfo;
	public GameObject MisakiInfo;
	public GameObject ItsukiInfo;
	public GameObject RikuInfo;

	/// <summary>
	/// Public bools, so each holds its Inspector value at load and can be changed by any script
	/// holding this component.
	/// </summary>
	public bool YoshikoSchoolUnlocked;
	public bool YoshikoHatUnlocked;
	public bool YoshikoHeadPhoneUnlocked;
	public bool MisakiSkirtUnlocked;
	public bool MisakiShortUnlocked;
	public bool ItsukiRedUnlocked;
	public bool ItsukiWhiteUnlocked;

	/// <summary>
	/// Seven price objects: two each for Itsuki and Misaki, and a gift plus two prices for Yoshiko.
	/// </summary>
	public GameObject ItsukiPrice1;
	public GameObject ItsukiPrice2;
	public GameObject MisakiPrice1;
	public GameObject MisakiPrice2;
	public GameObject YoshikoPriceGift;
	public GameObject YoshikoPrice1;
	public GameObject YoshikoPrice2;
	public GameObject LockIcon;

	public BoxCollider CCArrowRightButton;
	public BoxCollider CCArrowLeftButton;
	public BoxCollider CCCArrowRightButton;
	public BoxCollider CCCArrowLeftButton;
	public BoxCollider CCSelectButton;
	public BoxCollider CCCSelectButton;
	public BoxCollider CCXButton;
	public BoxCollider CCCXButton;
	public BoxCollider NGAcceptButton;
	public BoxCollider NGCancelButton;
	/// <summary>
	/// Private direction flags for the CC and CCC arrow pairs, all false at load.
	/// </summary>
	bool CCLeft;
	bool CCRight;
	bool CCCLeft;
	bool CCCRight;

	public GameObject CCArrowRightShadow;
	public GameObject CCArrowLeftShadow;
	public GameObject CCCArrowRightShadow;
	public GameObject CCCArrowLeftShadow;
	public GameObject CCSelectShadow;
	public GameObject CCCSelectShadow;
	public GameObject CCXShadow;
	public GameObject CCCXShadow;
	public GameObject YoshikoGiftShadow;
	public GameObject NGAcceptShadow;
	public GameObject NGCancelShadow;

	bool CCArrowRightButtonTouched;
	bool CCArrowLeftButtonTouched;
	bool CCCArrowRightButtonTouched;
	bool CCCArrowLeftButtonTouched;
	bool CCSelectButtonTouched;
	bool CCCSelectButtonTouched;
	bool CCXButtonTouched;
	bool CCCXButtonTouched;
	/// <summary>
	/// The price and gift touch flags are declared private explicitly, which behaves the same as
	/// the default-private flags elsewhere.
	/// </summary>
	private bool YoshikoGiftButtonTouched;
	private bool YoshikoPrice1ButtonTouched;
	private bool YoshikoPrice2ButtonTouched;
	private bool ItsukiPrice1ButtonTouched;
	private bool ItsukiPrice2ButtonTouched;
	private bool MisakiPrice1ButtonTouched;
	private bool MisakiPrice2ButtonTouched;
	private bool NGAcceptButtonTouched;
	private bool NGCancelButtonTouched;
	/// <summary>
	/// Unlike the public colliders, these seven are private and not serialized, so they cannot be
	/// wired in the Inspector and stay null until code assigns them.
	/// </summary>
	private BoxCollider YoshikoGiftButton;
	private BoxCollider YoshikoPrice1Button;
	private BoxCollider YoshikoPrice2Button;
	private BoxCollider ItsukiPrice1Button;
	private BoxCollider ItsukiPrice2Button;
	private BoxCollider MisakiPrice1Button;
	private BoxCollider MisakiPrice2Button;

	/// <summary>
	/// Legacy Animation reference, played by clip name.
	/// </summary>
	public Animation CPriceHolder;

	public Animation TCamAnim;

	/// <summary>
	/// Four private flags, false at load.
	/// </summary>
	bool XStore;
	bool XStoreMain;
	bool XStoreCar;
	bool XStoreMotor;

	/// <summary>
	/// Six update colliders, three for the car and three for the motor, each with a matching touch
	/// flag and Shadow object below.
	/// </summary>
	public BoxCollider CarUpdateGasButton;
	public BoxCollider CarUpdatePerfButton;
	public BoxCollider CarUpdateEngineButton;
	public BoxCollider MotorUpdateGasButton;
	public BoxCollider MotorUpdatePerfButton;
	public BoxCollider MotorUpdateEngineButton;
	bool CarUpdateGasButtonTouched;
	bool CarUpdatePerfButtonTouched;
	bool CarUpdateEngineButtonTouched;
	bool MotorUpdateGasButtonTouched;
	bool MotorUpdatePerfButtonTouched;
	bool MotorUpdateEngineButtonTouched;

	public GameObject CarUpdateGasShadow;
	public GameObject CarUpdatePerfShadow;
	public GameObject CarUpdateEngineShadow;
	public GameObject MotorUpdateGasShadow;
	public GameObject MotorUpdatePerfShadow;
	public GameObject MotorUpdateEngineShadow;

	/// <summary>
	/// Six FL objects, one per car or motor stat, paired with the Done flags below.
	/// </summary>
	public GameObject CarGasFL; //*** Car Upgrade
	public GameObject CarPerfFL; //*** Car Upgrade
	public GameObject CarEngineFL; //*** Car Upgrade
	public GameObject MotorGasFL;  //*** Car Upgrade
	public GameObject MotorPerfFL; //*** Car Upgrade
	public GameObject MotorEngineFL; //*** Car Upgrade

	/// <summary>
	/// Seven flags for six FL objects: the car engine alone has an extra flag for a third step.
	/// </summary>
	bool CarGasFLDone;  //*** Car Upgrade
	bool CarPerfFLDone;  //*** Car Upgrade
	bool CarEngineFLDone;  //*** Car Upgrade
	bool CarEngineThirdFLDone;  //*** Car Upgrade
	bool MotorGasFLDone;  //*** Car Upgrade
	bool MotorPerfFLDone;  //*** Car Upgrade
	bool MotorEngineFLDone; //*** Car Upgrade

	/// <summary>
	/// Coin icons come one per car or motor stat, six in all, matching the price text fields below.
	/// </summary>
	public GameObject CarGasCoinIcon;
	public GameObject CarPerfCoinIco;
	public GameObject CarEngineCoinIco;
	public GameObject MotorGasCoinIco;
	public GameObject MotorPerfCoinIco;
	public GameObject MotorEngineCoinIco;

	/// <summary>
	/// Each TextMesh shows one price; its text is a string, so a numeric price has to be converted
	/// before it is displayed.
	/// </summary>
	public TextMesh CarPriceGas; //*** Car Upgrade
	public TextMesh CarPricePerf; //*** Car Upgrade
	public TextMesh CarPriceEngine; //*** Car Upgrade
	public TextMesh MotorPriceGas; //*** Car Upgrade
	public TextMesh MotorPricePerf; //*** Car Upgrade
	public TextMesh MotorPriceEngine; //*** Car Upgrade

	//Car Upgrade
	public GameObject F1CarUpdateGas;
	public GameObject F2CarUpdateGas;
	public GameObject F3CarUpdateGas;
	public GameObject F4CarUpdateGas;
	public GameObject F1CarUpdatePerf;
	public GameObject F2CarUpdatePerf;
	public GameObject F3CarUpdatePerf;
	public GameObject F4CarUpdatePerf;
	public GameObject F1CarUpdateEngine;
	public GameObject F2CarUpdateEngine;
	public GameObject F3CarUpdateEngine;
	public GameObject F4CarUpdateEngine;
	public GameObject F1MotorUpdateGas;
	public GameObject F2MotorUpdateGas;
	public GameObject F3MotorUpdateGas;
	public GameObject F4MotorUpdateGas;
	public GameObject F1MotorUpdatePerf;
	public GameObject F2MotorUpdatePerf;
	public GameObject F3MotorUpdatePerf;
	public GameObject F4MotorUpdatePerf;
	public GameObject F1MotorUpdateEngine;
	public GameObject F2MotorUpdateEngine;
	public GameObject F3MotorUpdateEngine;
	public GameObject F4MotorUpdateEngine;
	//Car Upgrade

	int CarGasLevelPrice;
	int CarEngineLevelPrice;
	int CarPerfLevelPrice;
	int MotorGasLevelPrice;
	int MotorEngineLevelPrice;
	int MotorPerfLevelPrice;

	/// <summary>
	/// Private strings default to null, not to an empty string, so any read before assignment must
	/// cope with null.
	/// </summary>
	string CarGasLevel;
	string CarPerfLevel;
	string CarEngineLevel;
	string MotorGasLevel;
	string MotorPerfLevel;
	string MotorEngineLevel;

	/// <summary>
	/// Two accept and cancel pairs, one for the car and one for the motor, each with a Shadow
	/// object and a touch flag below.
	/// </summary>
	public BoxCollider CarAcceptStoreButton;
	public BoxCollider CarCancelStoreButton;
	public BoxCollider MotorAcceptStoreButton;
	public BoxCollider MotorCancelStoreButton;

	public GameObject CarAcceptStoreShadow;
	public GameObject CarCancelStoreShadow;
	public GameObject MotorAcceptStoreShadow;
	public GameObject MotorCancelStoreShadow;

	bool CarAcceptStoreButtonTouched;
	bool CarCancelStoreButtonTouched;
	bool MotorAcceptStoreButtonTouched;
	bool MotorCancelStoreButtonTouched;

	/// <summary>
	/// Separate AudioSource components, so the sounds can play at the same time without cutting
	/// each other off.
	/// </summary>
	public AudioSource SimpleTap;
	public AudioSource TapOpen;
	public AudioSource TapClose;
	public AudioSource UpgradeFX;
	public AudioSource SimpleTapBlock;

	//Others
	public BoxCollider ResLowButton;
	public BoxCollider ResNormalButton;
	public BoxCollider ResHighButton;
	public BoxCollider HDROnButton;
	public BoxCollider HDROffButton;
	public BoxCollider BrDarkButton;
	public BoxCollider BrNormalButton;
	public BoxCollider BrBrightButton;
	public BoxCollider MBOnButton;
	public BoxCollider MBOffButton;
	public GameObject ResLowTick;
	public GameObject ResNormalTick;
	public GameObject ResHighTick;
	public GameObject HDROnTick;
	public GameObject HDROffTick;
	public GameObject BrDarkTick;
	public GameObject BrNormalTick;
	public GameObject BrBrightTick;
	public GameObject MBOnTick;
	public GameObject MBOffTick;

	/// <summary>
	/// A Material asset reference; changing its properties affects every renderer that shares that
	/// material, not only one object.
	/// </summary>
	public Material TTexMaterial;
	/// <summary>
	/// Private float, 0 at load.
	/// </summary>
	float CurrentBightness;

	/// <summary>
	/// Both are private and not serialized, so they stay null until looked up at runtime.
	/// </summary>
	Camera MCam;
	RadialBlurScript RBS;

	/// <summary>
	/// Two colliders with their touch flags declared just after.
	/// </summary>
	public BoxCollider OpenButton;
	public BoxCollider CloseButton;
	bool OpenButtonTouched;
	bool CloseButtonTouched;

	bool ResLowButtonTouched;
	bool ResNormalButtonTouched;
	bool ResHighButtonTouched;
	bool HDROnButtonTouched;
	bool HDROffButtonTouched;
	bool BrDarkButtonTouched;
	bool BrNormalButtonTouched;
	bool BrBrightButtonTouched;
	bool MBOnButtonTouched;
	bool MBOffButtonTouched;

	/// <summary>
	/// Current option values are kept as strings and are null until first assigned.
	/// </summary>
	string currentBR;
	string currentHDR;
	string currentMB;
	string currentRes;

	//Achievement Book.....................................................................................................
	public BoxCollider ThePlayerButton;
	public BoxCollider ICanDoItButton;
	public BoxCollider FastFailButton;
	public BoxCollider WatcherButton;
	public BoxCollider RobotCrasherButton;
	public BoxCollider GoodMechanicButton;
	public BoxCollider TheRiderButton;
	public BoxCollider TeamWorkButton;
	public BoxCollider PowerUpButton;
	public BoxCollider Teamwork2Button;

	public GameObject ThePlayerShadow;
	public GameObject ICanDoItShadow;
	public GameObject FastFailShadow;
	public GameObject WatcherShadow;
	public GameObject RobotCrasherShadow;
	public GameObject GoodMechanicShadow;
	public GameObject TheRiderShadow;
	public GameObject TeamWorkShadow;
	public GameObject PowerUpShadow;
	public GameObject Teamwork2Shadow;

	public GameObject ThePlayerOff;
	public GameObject ICanDoItOff;
	public GameObject FastFailOff;
	public GameObject WatcherOff;
	public GameObject RobotCrasherOff;
	public GameObject GoodMechanicOff;
	public GameObject TheRiderOff;
	public GameObject TeamWorkOff;
	public GameObject PowerUpOff;
	public GameObject Teamwork2Off;

	public GameObject ThePlayerOn;
	public GameObject ICanDoItOn;
	public GameObject FastFailOn;
	public GameObject WatcherOn;
	public GameObject RobotCrasherOn;
	public GameObject GoodMechanicOn;
	public GameObject TheRiderOn;
	public GameObject TeamWorkOn;
	public GameObject PowerUpOn;
	public GameObject Teamwork2On;

	public GameObject ThePlayerClaimedShape;
	public GameObject ICanDoItClaimedShape;
	public GameObject FastFailClaimedShape;
	public GameObject WatcherClaimedShape;
	public GameObject RobotCrasherClaimedShape;
	public GameObject GoodMechanicClaimedShape;
	public GameObject TheRiderClaimedShape;
	public GameObject TeamWorkClaimedShape;
	public GameObject PowerUpClaimedShape;
	public GameObject Teamwork2ClaimedShape;

	bool ThePlayerButtonTouched;
	bool ICanDoItButtonTouched;
	bool FastFailButtonTouched;
	bool WatcherButtonTouched;
	bool RobotCrasherButtonTouched;
	bool GoodMechanicButtonTouched;
	bool TheRiderButtonTouched;
	bool TeamWorkButtonTouched;
	bool PowerUpButtonTouched;
	bool Teamwork2ButtonTouched;

	/// <summary>
	/// Third use of the drag layout, here for the Ach page.
	/// </summary>
	bool AchDrag;
	public BoxCollider AchPage;
	float distAch;
	bool draggingAch;
	Vector3 offsetAch;
	Transform toDragAch;
	public Transform UpperBoundAch;
	public Transform LowerBoundAch;
	public Transform DefaultUpperBoundAch;
	public Transform DefaultLowerBoundAch;
	public Transform ScrollMenuAch;

	/// <summary>
	/// A single GameObject reference shared by all ten achievement entries.
	/// </summary>
	public GameObject Notification;
	//Achievement Book.....................................................................................................

	public GameObject ItsukiCar;
	public GameObject MisakiMotor;
	public ParticleSystem Rain;

	/// <summary>
	/// Car arrow pair with Shadow objects and touch flags; the motor pair below repeats the same
	/// layout.
	/// </summary>
	public BoxCollider CarArrowRightButton;
	public BoxCollider CarArrowLeftButton;

	public GameObject CarArrowRightShadow;
	public GameObject CarArrowLeftShadow;

	bool CarArrowRightButtonTouched;
	bool CarArrowLeftButtonTouched;

	public BoxCollider MotorArrowRightButton;
	public BoxCollider MotorArrowLeftButton;

	public GameObject MotorArrowRightShadow;
	public GameObject MotorArrowLeftShadow;

	bool MotorArrowRightButtonTouched;
	bool MotorArrowLeftButtonTouched;

	/// <summary>
	/// Six info colliders but only three Shadow objects: only the back buttons have one.
	/// </summary>
	public BoxCollider MisakiInfoButton;
	public BoxCollider YoshikoInfoButton;
	public BoxCollider ItsukiInfoButton;
	public BoxCollider MisakiInfoBackButton;
	public BoxCollider YoshikoInfoBackButton;
	public BoxCollider ItsukiInfoBackButton;

	public GameObject MisakiInfoBackShadow;
	public GameObject YoshikoInfoBackShadow;
	public GameObject ItsukiInfoBackShadow;

	bool MisakiInfoButtonTouched;
	bool ItsukiInfoButtonTouched;
	bool YoshikoInfoButtonTouched;
	bool MisakiInfoBackButtonTouched;
	bool ItsukiInfoBackButtonTouched;
	bool YoshikoInfoBackButtonTouched;

	//New Cars Extension
	public GameObject Mitsubishi;
	public GameObject Nissan;
	public GameObject Lamborghini;
	public GameObject AudiR8;
	public GameObject Motor1;
	public GameObject Motor2;

	/// <summary>
	/// The car buy control has a collider, a Lock object, a Shadow object and a touch flag; the
	/// motor buy control repeats the layout.
	/// </summary>
	public BoxCollider CarBuyButton;
	public GameObject CarLock;
	public GameObject CarBuyButtonShadow;

	bool CarBuyButtonTouched;

	public BoxCollider MotorBuyButton;
	public GameObject MotorLock;
	public GameObject MotorBuyButtonShadow;

	bool MotorBuyButtonTouched;

	public GameObject MotorHolder;

	/// <summary>
	/// Private Animators, null until fetched at runtime.
	/// </summary>
	private Animator MisakiMotorAC;
	private Animator ItsukiCarAC;

	/// <summary>
	/// Public reference to a GameHandler component, wired in the Inspector or set by another
	/// script.
	/// </summary>
	public GameHandler gameHandler;
	//New Cars Extension

	public GameObject DemoMitsubishi;
	public GameObject DemoNissan;
	public GameObject DemoAudiR8;
	public GameObject DemoLamborghini;
	public GameObject DemoMotor;
	public GameObject DemoMotorPaid;
	public GameObject DemoCarsHolder;
	public GameObject DemoMotorsHolder;
	public Animation DemoCam;
	//Cars demo in car upgrade

	[HideInInspector]
	public PauseMenu PM;
	/// <summary>
	/// Both private, so null until looked up at runtime.
	/// </summary>
	private Animator PMAC;
	private AudioReverbHolder Reverb;

	/// <summary>
	/// Public bool, so its Inspector value applies at load.
	/// </summary>
	public bool EndDo;

	/// <summary>
	/// Six GameObjects whose names end in CP, plus a forward and a backward platform, each wired in
	/// the Inspector.
	/// </summary>
	public GameObject CityCP;
	public GameObject ParkingCP;
	public GameObject RoadCP;
	public GameObject BridgeCP;
	public GameObject WayBackCP;
	public GameObject WayBackEndCP;
	public GameObject ForwardPlatform;
	public GameObject BackWardPlatform;

	/// <summary>
	/// Price object, collider and touch flag for the Nissan buy control; Motor1 below has the same
	/// three-field layout.
	/// </summary>
	public GameObject NissanPrice;
	public BoxCollider NissanButButton;
	bool NissanButButtonTouched;

	public BoxCollider LeaderBoardButton;
	bool LeaderBoardButtonTouched;

	public GameObject Motor1Price;
	public BoxCollider Motor1Button;
	bool Motor1ButtonTouched;

	/// <summary>
	/// Restart confirmation uses an Animator with accept and cancel colliders, their Shadow objects
	/// and touch flags.
	/// </summary>
	public Animator RestartOptQ;
	public BoxCollider RestartOptAcceptButton;
	public BoxCollider RestartOptCancelButton;
	public GameObject RestartOptAcceptButtonShadow;
	public GameObject RestartOptCancelButtonShadow;

	bool RestartOptAcceptButtonTouched;
	bool RestartOptCancelButtonTouched;
	/// <summary>
	/// Private float, 0 at load.
	/// </summary>
	float RestartExTime;

	/// <summary>
	/// Public, so it keeps its Inspector value and any script can change it.
	/// </summary>
	public bool PMStore;

	/// <summary>
	/// C and CX colliders with Shadow objects and touch flags, then a fourth copy of the drag
	/// layout for the C page.
	/// </summary>
	public BoxCollider CButton;
	public BoxCollider CXButton;

	public GameObject CButtonShadow;
	public GameObject CXButtonShadow;

	bool CButtonTouched;
	bool CXButtonTouched;

	public BoxCollider CPage;
	bool CDrag;
	float distC;
	bool draggingC;
	Vector3 offsetC;
	Transform toDragC;
	public Transform UpperBoundC;
	public Transform LowerBoundC;
	public Transform DefaultUpperBoundC;
	public Transform DefaultLowerBoundC;
	public Transform ScrollMenuC;

	/// <summary>
	/// Instance field while the store controller is static, so a new MainMenu starts with false
	/// here even if the shared controller was already set earlier.
	/// </summary>
	bool IAPIni;

	/// <summary>
	/// Public bool, so the Inspector value applies at load.
	/// </summary>
	public bool RukiSelected;

	/// <summary>
	/// Static delegate shared by all instances; it is null until assigned, so invoking it directly
	/// throws NullReferenceException unless callers check for null or use ?.Invoke.
	/// </summary>
	static System.Action<bool> up;
}
