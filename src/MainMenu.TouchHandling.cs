/*
 * Runs the touch input of a 3D main menu: Start caches the components the menu drives, copies the
 * six upgrade levels out of GameControl and registers seven store products, and Update maps each
 * finger's raycast hit to a button. Most buttons work in two steps on one Touched bool each: a
 * touch on the collider sets it, and a touch ending on the same collider runs the action and
 * clears it. TouchEnded clears the pressed state when a ray hits nothing, when a page drag ends
 * and after a coin purchase. Do gates most presses while a screen change plays, with DoDelay set
 * before WaitDo starts, and StoreBlocked gates the store and more-games panels. After the buttons,
 * Update scrolls whichever of the store, more-games, credits and achievements pages has its Drag
 * flag on, while Cards, CharacterSelection and CostumSelection step along rows of alternatives
 * using direction flags that the press sets and the method clears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.Audio;

public partial class MainMenu : MonoBehaviour, IStoreListener {
	
	// Use this for initialization
	void Start () {
		
		// The menu's own animator, cameras, vehicles' animators, pause menu and reverb are private
		// and not serialized, so they are fetched here before Update reads them.
		MainMenuAC = GetComponent<Animator>();
		// The HDR and motion blur options change MCam, and RBS is read from it, as soon as they
		// are released. Every touch ray below is cast from Cam, a separate field, so the camera
		// that is hit-tested need not be the one these options change.
		MCam = gameHandler.MenuCamera.GetComponent<Camera>();
		RBS = MCam.GetComponent<RadialBlurScript>();
		ItsukiCarAC = ItsukiCar.GetComponent<Animator>();
		MisakiMotorAC = MisakiMotor.GetComponent<Animator>();
		// GameObject.Find returns only an active object with exactly this name and returns null
		// otherwise. The scene must therefore hold active "PauseMenu" and "AudioReverbHolder"
		// objects when Start runs, or the GetComponent calls on these lines throw.
		PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
		PMAC = PM.GetComponent<Animator>();
		Reverb = GameObject.Find("AudioReverbHolder").GetComponent<AudioReverbHolder>();
		
		// Each price tag carries the collider its price button is tapped on.
		YoshikoGiftButton = YoshikoPriceGift.GetComponent<BoxCollider>();
		YoshikoPrice1Button = YoshikoPrice1.GetComponent<BoxCollider>();
		YoshikoPrice2Button = YoshikoPrice2.GetComponent<BoxCollider>();
		MisakiPrice1Button = MisakiPrice1.GetComponent<BoxCollider>();
		MisakiPrice2Button = MisakiPrice2.GetComponent<BoxCollider>();
		ItsukiPrice1Button = ItsukiPrice1.GetComponent<BoxCollider>();
		ItsukiPrice2Button = ItsukiPrice2.GetComponent<BoxCollider>();
		
		//Car Upgrade
		// The upgrade screens work on these copies and write each new level back to GameControl.
		CarGasLevel = GameControl.control.CarGasLevel;
		CarPerfLevel = GameControl.control.CarPerfLevel;
		CarEngineLevel = GameControl.control.CarEngineLevel;
		MotorGasLevel = GameControl.control.MotorGasLevel;
		MotorPerfLevel = GameControl.control.MotorPerfLevel;
		MotorEngineLevel = GameControl.control.MotorEngineLevel;
		// CarMotorLevel runs once all six local level strings hold the saved values. The upgrade
		// releases call it again each time a branch reaches level "4".
		CarMotorLevel();
		
		// OptionsExecuter is the same call Restart Cancel makes after writing its snapshot back
		// into GameControl, so here it works from the option strings GameControl holds when the
		// menu starts.
		CCheckUnlock();
		OptionsExecuter();
		
		//IAP
		// The store is initialised by every menu that starts, so the purchase answers reach this
		// instance and not one left over from an earlier load. Coins, gems and the value pack can
		// be bought again; the two cars and the motorbike are bought once.
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(PRODUCT_VALUE_PACK, ProductType.Consumable);
		builder.AddProduct(PRODUCT_12_GEMS, ProductType.Consumable);
		builder.AddProduct(PRODUCT_8_GEMS, ProductType.Consumable);
		builder.AddProduct(PRODUCT_680_COINS, ProductType.Consumable);
		builder.AddProduct(PRODUCT_Lav_BUY, ProductType.NonConsumable);
		builder.AddProduct(PRODUCT_LarR8_BUY, ProductType.NonConsumable);
		builder.AddProduct(PRODUCT_MOTOR2_BUY, ProductType.NonConsumable);
		// Initialization finishes later, not inside this call, and its result arrives through this
		// class's IStoreListener methods. A Buy_ call reached from a store button may therefore
		// run before the store has answered.
		UnityPurchasing.Initialize(this, builder);
	}
	
	// Update is called once per frame
	void Update () {
		
		// EndDo is polled at the start of each frame, before any touch is read. It is cleared
		// after EndPointReached returns, so setting the flag once gives one call.
		if (EndDo) {
			EndPointReached ();
			EndDo = false;
		}
		
		//Touch//
		if (Input.touchCount> 0)
		{
			// Every finger is handled, each with its own ray. This block runs in every touch
			// phase, not only on Began, so a held finger hits the same collider frame after frame;
			// the Touched==false tests are what keep a press from firing again while it is held.
			for (int i = 0; i <Input.touchCount; i++)
			{
				Ray ray = Cam.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				
				// Physics.Raycast reports only the nearest collider along the ray, and each check
				// below compares that one collider with its own field, so a button behind another
				// collider cannot be pressed through it. When the ray hits nothing at all, the
				// else branch releases every press.
				if (Physics.Raycast (ray, out hit))
				{
					//Tap To Start//
					if (hit.collider == TapToStartButton)
					{
						// Tap to start has no Do test, and neither TouchEnded nor the release
						// section clears its flag, so a second tap does nothing. Unlike most
						// screen changes it leaves Do as it is while WaitDo runs with DoDelay
						// 1.25.
						if(TapToStartButtonTouched==false)
						{
							//MainMenu Move
							MainMenuAC.Play ("MainMenuTapStart");
							MCamHolder.Play("MainMenuCamHolderTapStart");
							SimpleTap.Play();
							TapToStartButtonTouched=true;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
						}
					}
					
					//Leader Board//
					if (hit.collider == LeaderBoardButton)
					{
						// The press only records the touch. ShowLeaderboard runs in the release
						// section, and only if the finger lifts while its ray still hits this
						// collider.
						if(Do==true&&LeaderBoardButtonTouched==false)
						{
							LeaderBoardButtonTouched =true;
						}
					}
					
					//Cars Buy//
					if (hit.collider == CarBuyButton)
					{
						// Buying starts on release, not here, and the shadow only marks the press.
						// Cars are numbered in these comments by the CarMade code that Car Play
						// gives them: 1 is free, 2 and 3 have this real-money buy button, and 4 is
						// bought with coins.
						if(Do==true&&CarBuyButtonTouched==false)
						{
							CarBuyButtonShadow.SetActive(true);
							CarBuyButtonTouched = true;
						}

					}


					//Motor Buy//
					if (hit.collider == MotorBuyButton)
					{
						if(Do==true&&MotorBuyButtonTouched==false)
						{
							MotorBuyButtonShadow.SetActive(true);
							MotorBuyButtonTouched = true;
						}
					}
					
					//Car Switch Right//
					if (hit.collider == CarArrowRightButton)
					{
						// The car and motor arrows only mark the press; the vehicle is switched in
						// the release section. Sliding the finger off to empty space cancels the
						// switch through TouchEnded.
						if(Do==true&&CarArrowRightButtonTouched==false)
						{
							CarArrowRightShadow.SetActive(true);
							CarArrowRightButtonTouched = true;
						}
					}
					
					//Car Switch Left//
					if (hit.collider == CarArrowLeftButton)
					{
						if(Do==true&&CarArrowLeftButtonTouched==false)
						{
							CarArrowLeftShadow.SetActive(true);
							CarArrowLeftButtonTouched = true;
						}
					}


					//Motor Switch Right//
					if (hit.collider == MotorArrowRightButton)
					{
						if(Do==true&&MotorArrowRightButtonTouched==false)
						{
							MotorArrowRightShadow.SetActive(true);
							MotorArrowRightButtonTouched = true;
						}
					}


					//Motor Switch Left//
					if (hit.collider == MotorArrowLeftButton)
					{
						if(Do==true&&MotorArrowLeftButtonTouched==false)
						{
							MotorArrowLeftShadow.SetActive(true);
							MotorArrowLeftButtonTouched = true;
						}
					}


					//Yoshiko Info//
					if (hit.collider == YoshikoInfoButton)
					{
						// The info buttons have no shadow. The panel opens on release, where Do is
						// cleared and WaitDo runs with DoDelay 1.5.
						if(Do==true&&YoshikoInfoButtonTouched==false)
						{
							YoshikoInfoButtonTouched =true;
						}
					}
					
					//Yoshiko Info Back//
					if (hit.collider == YoshikoInfoBackButton)
					{
						// The back buttons on the info panels also only record the press; the
						// close clip and the camera move run on release.
						if(Do==true&&YoshikoInfoBackButtonTouched==false)
						{
							YoshikoInfoBackShadow.SetActive(true);
							YoshikoInfoBackButtonTouched =true;
						}
					}


					//Misaki Info//
					if (hit.collider == MisakiInfoButton)
					{
						if(Do==true&&MisakiInfoButtonTouched==false)
						{
							MisakiInfoButtonTouched =true;
						}
					}
					
					//Misaki Info Back//
					if (hit.collider == MisakiInfoBackButton)
					{
						if(Do==true&&MisakiInfoBackButtonTouched==false)
						{
							MisakiInfoBackShadow.SetActive(true);
							MisakiInfoBackButtonTouched =true;
						}
					}


					//Itsuki Info//
					if (hit.collider == ItsukiInfoButton)
					{
						if(Do==true&&ItsukiInfoButtonTouched==false)
						{
							ItsukiInfoButtonTouched =true;
						}
					}
					
					//Itsuki Info Back//
					if (hit.collider == ItsukiInfoBackButton)
					{
						if(Do==true&&ItsukiInfoBackButtonTouched==false)
						{
							ItsukiInfoBackShadow.SetActive(true);
							ItsukiInfoBackButtonTouched =true;
						}
					}


					//Achiementents//
					if (hit.collider == OpenButton)
					{
						// WaitAch starts at the press itself, while the open clip and the clearing
						// of Do wait for the release. A touch that slides away after this press
						// still leaves WaitAch running.
						if(Do==true&&OpenButtonTouched==false)
						{
							StartCoroutine ("WaitAch");
							OpenButtonTouched = true;
						}
					}
					
					//Achiementents Back//
					if (hit.collider == CloseButton)
					{

						// Close accepts only Do false, the opposite of the other buttons. The Open
						// release sets Do false and stops the runs of WaitDo started by name, and
						// this is the one test in the file that requires Do to be false.
						if(Do==false&&CloseButtonTouched==false)
						{
							CloseButtonTouched = true;
						}
					}
					
					
					//Achiementents Pages//
					//The Player//
					if (hit.collider == ThePlayerButton)
					{
						// The achievement claims act on contact in any touch phase, with no Do
						// test and no release step. Each adds its reward, marks the claim "Yes",
						// refreshes the two main labels and shows only SuccessClaimed among its
						// five message objects. Rewards run from 70 coins and 1 gem here up to
						// 3780 coins and 28 gems for Teamwork2; all ten together give 8780 coins
						// and 102 gems. None of these branches calls Save or OpenSave.
						if(ThePlayerButtonTouched==false)
						{
							GameControl.control.ThePlayerClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 70;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 1;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							// AdsMessages is switched off and then on, so OnDisable and OnEnable
							// run on it even when a message is still showing.
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							// Stopping WaitDeactive by name before starting it again keeps one
							// timer: a second claim while a message is up restarts the countdown
							// instead of adding a second one.
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							// CCUnlockerCheck runs after the claim string is set to "Yes" and the
							// totals are raised, so it sees the new values.
							CCUnlockerCheck();
							ThePlayerButtonTouched = true;
						}
					}
					
					//I Can do It//
					if (hit.collider == ICanDoItButton)
					{
						if(ICanDoItButtonTouched==false)
						{
							GameControl.control.ICanDoItClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 120;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 2;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							ICanDoItButtonTouched = true;
						}
					}
					//Fast FAil//
					if (hit.collider == FastFailButton)
					{
						if(FastFailButtonTouched==false)
						{
							GameControl.control.FastFailClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 160;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 2;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							FastFailButtonTouched = true;
						}
					}
					//Watcher//
					if (hit.collider == WatcherButton)
					{
						if(WatcherButtonTouched==false)
						{
							GameControl.control.WatcherClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 180;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 3;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							WatcherButtonTouched = true;
						}
					}
					//Robot Crasher//
					if (hit.collider == RobotCrasherButton)
					{
						if(RobotCrasherButtonTouched==false)
						{
							GameControl.control.RobotCrasherClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 250;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 4;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							RobotCrasherButtonTouched = true;
						}
					}
					//Good Mechanic//
					if (hit.collider == GoodMechanicButton)
					{
						if(GoodMechanicButtonTouched==false)
						{
							GameControl.control.GoodMechanicClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 470;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 14;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							GoodMechanicButtonTouched = true;
						}
					}
					//The Rider//
					if (hit.collider == TheRiderButton)
					{
						if(TheRiderButtonTouched==false)
						{
							GameControl.control.TheRiderClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 570;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 15;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							TheRiderButtonTouched = true;
						}
					}
					//Team Work//
					if (hit.collider == TeamWorkButton)
					{
						if(TeamWorkButtonTouched==false)
						{
							GameControl.control.TeamWorkClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 680;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 16;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							TeamWorkButtonTouched = true;
						}
					}
					//Power Up//
					if (hit.collider == PowerUpButton)
					{
						if(PowerUpButtonTouched==false)
						{
							GameControl.control.PowerUpClaimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 2500;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 17;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							PowerUpButtonTouched = true;
						}
					}
					//Team Work 2//
					if (hit.collider == Teamwork2Button)
					{
						if(Teamwork2ButtonTouched==false)
						{
							GameControl.control.Teamwork2Claimed = "Yes";
							GameControl.control.TotalCoins = GameControl.control.TotalCoins + 3780;
							GameControl.control.TotalGems = GameControl.control.TotalGems + 28;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							AdsMessages.SetActive(false);
							AdsMessages.SetActive(true);
							FailedMessage.SetActive(false);
							SuccessMessage.SetActive(false);
							SuccessMessage1.SetActive(false);
							SuccessUnlock.SetActive(false);
							SuccessClaimed.SetActive(true);
							StopCoroutine("WaitDeactive");
							StartCoroutine("WaitDeactive");
							CCUnlockerCheck();
							Teamwork2ButtonTouched = true;
						}
					}


					//Quality Settings//
					//Res Low//
					if (hit.collider == ResLowButton)
					{
						// The quality option buttons play the tap on press; the setting is written
						// and its tick moved on release. Nothing is saved until Options X is
						// released, and Options X compares these settings with the snapshot taken
						// when Options opened.
						if(Do&&ResLowButtonTouched==false)
						{
							ResLowButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//Res High//
					if (hit.collider == ResHighButton)
					{
						if(Do&&ResHighButtonTouched==false)
						{
							ResHighButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//Res Normal//
					if (hit.collider == ResNormalButton)
					{
						if(Do&&ResNormalButtonTouched==false)
						{
							ResNormalButtonTouched =true;
							SimpleTap.Play();
						}
					}


					//HDR On//
					if (hit.collider == HDROnButton)
					{
						if(Do&&HDROnButtonTouched==false)
						{
							HDROnButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//HDR Off//
					if (hit.collider == HDROffButton)
					{
						if(Do&&HDROffButtonTouched==false)
						{
							HDROffButtonTouched =true;
							SimpleTap.Play();
						}
					}


					//BR Dark//
					if (hit.collider == BrDarkButton)
					{
						if(Do&&BrDarkButtonTouched==false)
						{
							BrDarkButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//BR Normal//
					if (hit.collider == BrNormalButton)
					{
						if(Do&&BrNormalButtonTouched==false)
						{
							BrNormalButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//BR Bright//
					if (hit.collider == BrBrightButton)
					{
						if(Do&&BrBrightButtonTouched==false)
						{
							BrBrightButtonTouched =true;
							SimpleTap.Play();
						}
					}


					//MB On//
					if (hit.collider == MBOnButton)
					{
						if(Do&&MBOnButtonTouched==false)
						{
							MBOnButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					//MB Off//
					if (hit.collider == MBOffButton)
					{
						if(Do&&MBOffButtonTouched==false)
						{
							MBOffButtonTouched =true;
							SimpleTap.Play();
						}
					}
					
					
					//Main Menu//
					//Lets PLAY Open//
					if (hit.collider == LetsPlayButton)
					{
						// Lets Play acts on press: the menu clip starts and Do is cleared here,
						// with DoDelay 1 for WaitDo. The release only hides the shadow.
						if(Do==true&&LetsPlayButtonTouched==false)
						{
							LetsPlayShadow.SetActive(true);
							TapOpen.Play();
							MainMenuAC.Play ("MainMenuLetsPlay");
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							LetsPlayButtonTouched =true;
						}
					}
					
					//Opions//
					if (hit.collider == OptionsButton)
					{
						if(Do==true&&OptionsButtonTouched==false)
						{
							OptionsShadow.SetActive(true);
							TapOpen.Play();
							MainMenuAC.Play ("MainMenuOptions");
							
							// The four option strings are copied into the current fields before
							// any of them can change. Options X uses them on release to tell
							// whether anything differs, and Restart Cancel uses them to put the
							// old values back.
							currentBR = GameControl.control.BrightnessSelected;
							currentHDR = GameControl.control.HDRSelected;
							currentMB = GameControl.control.MotionBlurSelected;
							currentRes= GameControl.control.ResSelected;
							
							Do = false;
							DoDelay = 1.5f;
							StartCoroutine ("WaitDo");
							OptionsButtonTouched =true;
						}
					}
					//Opions X//
					if (hit.collider == OptionsXButton)
					{
						// Options X only marks the press. Whether the panel closes or the restart
						// question appears is decided on release.
						if(Do==true&&OptionsXButtonTouched==false)
						{
							OptionsXShadow.SetActive(true);
							OptionsXButtonTouched =true;
						}
					}
					
					//Restart Cancel//
					if (hit.collider == RestartOptCancelButton)
					{
						// Restart Cancel and Accept have no Do test, because the Options X release
						// that shows their panel sets Do false and starts no WaitDo; a Do gate
						// here would never pass.
						if(RestartOptCancelButtonTouched==false)
						{
							RestartOptCancelButtonShadow.SetActive(true);
							
							RestartOptCancelButtonTouched =true;
						}
					}
					
					//Restart Accept//
					if (hit.collider == RestartOptAcceptButton)
					{
						if(RestartOptAcceptButtonTouched==false)
						{
							RestartOptAcceptButtonShadow.SetActive(true);
							
							RestartOptAcceptButtonTouched =true;
						}
					}
					
					
					//Lets PLAY//
					//CardXButton//
					if (hit.collider == CardXButton)
					{
						// Card X acts on press. CCUnlockerCheck runs before the back clip plays,
						// and WaitDo gets DoDelay 1.15.
						if(Do==true&&CardXButtonTouched==false)
						{
							CardXShadow.SetActive(true);
							TapClose.Play();
							CCUnlockerCheck();
							MainMenuAC.Play ("MainMenuLetsPlayBack");
							Do = false;
							DoDelay = 1.15f;
							StartCoroutine ("WaitDo");
							CardXButtonTouched =true;
						}
					}
					//CardArrowLeftButton//
					if (hit.collider == CardArrowLeftButton)
					{
						// The direction flag must be set before Cards is called, because Cards
						// reads it and clears it. Do is then cleared, so a second tap cannot step
						// the cards while WaitDo runs with DoDelay 1.
						if(Do==true&&CardArrowLeftButtonTouched==false)
						{
							CardsLeft = true;
							CardArrowLeftShadow.SetActive(true);
							SimpleTap.Play();
							Cards();
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							CardArrowLeftButtonTouched =true;
						}
					}
					//CardArrowRightButton//
					if (hit.collider == CardArrowRightButton)
					{
						if(Do==true&&CardArrowRightButtonTouched==false)
						{
							CardsRight = true;
							CardArrowRightShadow.SetActive(true);
							SimpleTap.Play();
							Cards();
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							CardArrowRightButtonTouched =true;
						}
					}
					//CardRunButton//
					if (hit.collider == CardRunButton)
					{
						// The Run card leads to the character screen. It sets the longest DoDelay
						// of the three mode cards, 3.25, while the camera holder moves to CCPos.
						if(Do==true&&CardRunButtonTouched==false)
						{
							CardRunShadow.SetActive(true);
							
							TapOpen.Play();
							// CC X starts WaitCHolderOff by name. It is stopped here, before
							// CHodler is made active, so a run begun by an earlier CC X cannot
							// carry on after this press.
							StopCoroutine ("WaitCHolderOff");
							MainMenuAC.Play ("MainMenuChosen");
							MCamHolder.Play("MainMenuMCamHolderCCPos");
							CHodler.SetActive(true);
							
							// Whichever holder and outfits are active greet: Yoshiko's outfits
							// play WAIT03, Riku's play Hi, Misaki's Wave and Itsuki's greet_02.
							// Each outfit is tested on its own, so every active one plays.
							if (YoshikoHolder.activeInHierarchy)
							{
								if(YoshikoDefault.gameObject.activeInHierarchy)
									YoshikoDefault.Play ("WAIT03");
								if(YoshikoSchool.gameObject.activeInHierarchy)
									YoshikoSchool.Play ("WAIT03");
								if(YoshikoHat.gameObject.activeInHierarchy)
									YoshikoHat.Play ("WAIT03");
								if(YoshikoHeadPhone.gameObject.activeInHierarchy)
									YoshikoHeadPhone.Play ("WAIT03");
							}
							if(MisakiHolder.activeInHierarchy)
							{
								if(Riku.gameObject.activeInHierarchy)
									Riku.Play ("Hi");
								if(Riku1.gameObject.activeInHierarchy)
									Riku1.Play ("Hi");
								
								if(MisakiPants.gameObject.activeInHierarchy)
									MisakiPants.Play ("Wave");
								if(MisakiSkirt.gameObject.activeInHierarchy)
									MisakiSkirt.Play ("Wave");
							}
							if(ItsukiHolder.activeInHierarchy)
							{
								if(ItsukiRed.gameObject.activeInHierarchy)
									ItsukiRed.Play ("greet_02");
								if(ItsukiBlue.gameObject.activeInHierarchy)
									ItsukiBlue.Play ("greet_02");
								if(ItsukiWhite.gameObject.activeInHierarchy)
									ItsukiWhite.Play ("greet_02");
							}
							
							Do = false;
							DoDelay = 3.25f;
							StartCoroutine ("WaitDo");
							CardRunButtonTouched =true;
						}
					}
					//CardRideButton//
					if (hit.collider == CardRideButton)
					{
						// Motor X and Motor Play start WaitMisakiMotor by name, and it is stopped
						// here before MisakiMotor and MotorHolder are shown. WaitMisakiHello
						// greets, and WaitRainStop starts alongside WaitDo with DoDelay 4.5.
						if(Do==true&&CardRideButtonTouched==false)
						{
							CardRideShadow.SetActive(true);
							
							StopCoroutine("WaitMisakiMotor");
							StartCoroutine ("WaitMisakiHello");
							MisakiMotor.SetActive(true);
							MotorHolder.SetActive(true);
							TapOpen.Play ();
							MainMenuAC.Play ("MainMenuCRideChosen");
							MCamHolder.Play("MainMenuMCamHolderRidePos");
							Do = false;
							
							// A locked Motor 2 shows its real-money buy button, and a locked Motor
							// 1 shows its coin price, 4500 in the Motor 1 release. Both light
							// MotorLock.
							if(Motor2.activeInHierarchy&&GameControl.control.Motor2Check=="No")
							{
								MotorBuyButton.gameObject.SetActive (true);
								MotorLock.SetActive (true);
							}
							if(Motor1.activeInHierarchy&&GameControl.control.Motor1Check=="No")
							{
								Motor1Price.gameObject.SetActive (true);
								MotorLock.SetActive (true);
							}

							DoDelay = 4.5f;
							StartCoroutine ("WaitDo");
							StartCoroutine ("WaitRainStop");
							CardRideButtonTouched =true;
						}
					}
					//CardDriveButton//
					if (hit.collider == CardDriveButton)
					{
						// Drive follows the Ride pattern with ItsukiCar, WaitItsukiCar and
						// WaitItsukiHello, and also uses DoDelay 4.5.
						if(Do==true&&CardDriveButtonTouched==false)
						{
							CardDriveShadow.SetActive(true);
							
							StopCoroutine("WaitItsukiCar");
							ItsukiCar.SetActive(true);
							StartCoroutine ("WaitItsukiHello");
							
							TapOpen.Play ();
							MainMenuAC.Play ("MainMenuCDriveChosen");
							MCamHolder.Play("MainMenuMCamHolderDrivePos");
							Do = false;
							DoDelay = 4.5f;
							StartCoroutine ("WaitDo");
							StartCoroutine ("WaitRainStop");
							
							// Car 1 is never checked for ownership, so its lock is simply hidden.
							// Cars 2 and 3 show the buy button and car 4 shows its coin price,
							// each only while its check string is "No".
							if(Mitsubishi.activeInHierarchy)
							{
								CarLock.SetActive (false);
							}
							if(Lamborghini.activeInHierarchy&&GameControl.control.LamborghiniCheck=="No")
							{
								CarBuyButton.gameObject.SetActive (true);
								CarLock.SetActive (true);
							}
							if(AudiR8.activeInHierarchy&&GameControl.control.AudiR8Check=="No")
							{
								CarBuyButton.gameObject.SetActive (true);
								CarLock.SetActive (true);
							}
							if(Nissan.activeInHierarchy&&GameControl.control.NissanCheck=="No")
							{
								NissanPrice.gameObject.SetActive (true);
								CarLock.SetActive (true);
							}

							CardDriveButtonTouched =true;
						}
					}
					//CarUpgradeButton_
					if (hit.collider == CarUpgradeButton)
					{
						// The upgrade screen hides the buy button and lock of cars 2 and 3
						// whatever their state. Car Upgrade X shows them again only when the car
						// in view is still unbought, and car 4's price is touched by neither.
						if(Do==true&&CarUpgradeButtonTouched==false)
						{
							CarUpgradeShadow.SetActive(true);
							TapOpen.Play ();
							MainMenuAC.Play ("MainMenuCDriveUpgrade");
							MCamHolder.Play("MainMenuMCamHolderDrivePosUpgrade");
							Do = false;
							
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");

							if(Lamborghini.activeInHierarchy||AudiR8.activeInHierarchy)
							{
								CarBuyButton.gameObject.SetActive (false);
								CarLock.SetActive (false);
							}
							
							CarUpgradeButtonTouched =true;
						}
					}
					//CarUpgradeXButton//
					if (hit.collider == CarUpgradeXButton)
					{
						if(Do == true&&CarUpgradeXButtonTouched==false)
						{
							CarUpgradeXShadow.SetActive(true);
							TapClose.Play ();
							MainMenuAC.Play ("MainMenuCDriveUpgradeBack");
							MCamHolder.Play("MainMenuMCamHolderDrivePosUpgradeBack");
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							
							if(Lamborghini.activeInHierarchy&&GameControl.control.LamborghiniCheck=="No")
							{
								CarBuyButton.gameObject.SetActive (true);
								CarLock.SetActive (true);
							}
							if(AudiR8.activeInHierarchy&&GameControl.control.AudiR8Check=="No")
							{
								CarBuyButton.gameObject.SetActive (true);
								CarLock.SetActive (true);
							}
							
							CarUpgradeXButtonTouched =true;
						}
					}
					//CarX//
					if (hit.collider == CarXButton)
					{
						// WaitItsukiCar starts here, the coroutine Card Drive stops, and
						// WaitRainPlay starts here as Card Drive starts WaitRainStop. WaitDo gets
						// DoDelay 3.5, and the save runs on release.
						if(Do==true&&CarXButtonTouched==false)
						{
							CarXShadow.SetActive(true);
							StartCoroutine ("WaitItsukiCar");
							TapClose.Play ();
							MainMenuAC.Play ("MainMenuCDriveChosenBack");
							MCamHolder.Play("MainMenuMCamHolderDrivePosBack");
							Do = false;
							DoDelay = 3.5f;
							StartCoroutine ("WaitDo");
							StartCoroutine ("WaitRainPlay");
							
							
							if(Lamborghini.activeInHierarchy||AudiR8.activeInHierarchy)
							{
								CarBuyButton.gameObject.SetActive (false);
								CarLock.SetActive (false);
							}
							
							CarXButtonTouched =true;
						}
					}


					//CarGasButton//
					if (hit.collider == CarGasButton)
					{
						// The three tabs act on press: one red highlight and its description panel
						// are shown, and the other two are hidden. The release only clears the
						// flag.
						if(Do==true&&CarGasButtonTouched==false)
						{
							SimpleTap.Play();
							CarGasRed.SetActive(true);
							CarPerfRed.SetActive(false);
							CarEngineRed.SetActive(false);
							
							CarGasDis.SetActive(true);
							CarPerfDis.SetActive(false);
							CarEngineDis.SetActive(false);
							
							CarGasButtonTouched =true;
						}
					}
					//CarPerfButton//
					if (hit.collider == CarPerfButton)
					{
						if(Do==true&&CarPerfButtonTouched==false)
						{
							SimpleTap.Play();
							CarGasRed.SetActive(false);
							CarPerfRed.SetActive(true);
							CarEngineRed.SetActive(false);
							
							CarGasDis.SetActive(false);
							CarPerfDis.SetActive(true);
							CarEngineDis.SetActive(false);
							
							CarPerfButtonTouched =true;
						}
					}
					//CarEngineButton//
					if (hit.collider == CarEngineButton)
					{
						if(Do==true&&CarEngineButtonTouched==false)
						{
							SimpleTap.Play();
							CarGasRed.SetActive(false);
							CarPerfRed.SetActive(false);
							CarEngineRed.SetActive(true);
							
							CarGasDis.SetActive(false);
							CarPerfDis.SetActive(false);
							CarEngineDis.SetActive(true);
							
							CarEngineButtonTouched =true;
						}
					}


					//Upgrades//
					//UpCarGasButton//
					if (hit.collider == UpCarGasButton)
					{
						// The Up buttons show a shadow on press and hide it on release.
						if(Do==true&&UpCarGasButtonTouched==false)
						{
							UpCarGasShadow.SetActive(true);
							UpCarGasButtonTouched = true;
						}
						
					}
					//UpCarPerfButton//
					if (hit.collider == UpCarPerfButton)
					{
						if(Do==true&&UpCarPerfButtonTouched==false)
						{
							UpCarPerfShadow.SetActive(true);
							UpCarPerfButtonTouched = true;
						}
						
					}
					//UpCarEngineButton//
					if (hit.collider == UpCarEngineButton)
					{
						if(Do==true&&UpCarEngineButtonTouched==false)
						{
							UpCarEngineShadow.SetActive(true);
							UpCarEngineButtonTouched = true;
						}
					}
					
					
					//CarPlayButton//
					if (hit.collider == CarPlayButton)
					{
						if(Do==true&&CarPlayButtonTouched==false)
						{
							CarPlayShadow.SetActive(true);
							CarPlayButtonTouched =true;
						}
					}
					
					//CarUpdateGasButton//
					if (hit.collider == CarUpdateGasButton)
					{
						// The upgrade is bought on release; the press shows the shadow and plays
						// the tap.
						if(Do==true&&CarUpdateGasButtonTouched==false)
						{
							CarUpdateGasShadow.SetActive(true);
							SimpleTap.Play();
							CarUpdateGasButtonTouched =true;
						}
					}
					//CarUpdatePerfButton//
					if (hit.collider == CarUpdatePerfButton)
					{
						if(Do==true&&CarUpdatePerfButtonTouched==false)
						{
							CarUpdatePerfShadow.SetActive(true);
							SimpleTap.Play();
							CarUpdatePerfButtonTouched =true;
						}
					}
					//CarUpdateEngineButton//
					if (hit.collider == CarUpdateEngineButton)
					{
						if(Do==true&&CarUpdateEngineButtonTouched==false)
						{
							CarUpdateEngineShadow.SetActive(true);
							SimpleTap.Play();
							CarUpdateEngineButtonTouched =true;
						}
					}



					//NissanButButton//
					if (hit.collider == NissanButButton)
					{
						// Car 4 is bought with 8740 coins on release.
						if(Do==true&&NissanButButtonTouched==false)
						{
							SimpleTap.Play();
							NissanButButtonTouched =true;
						}
					}



					//MotorUpgradeButton//
					if (hit.collider == MotorUpgradeButton)
					{
						if(Do==true&&MotorUpgradeButtonTouched==false)
						{
							// With neither motor owned the press is refused: the block sound plays
							// and MotorLock is switched off and on so it shows again. If a check
							// string is neither "Yes" nor "No", neither branch runs and the press
							// does nothing.
							if(GameControl.control.Motor1Check=="No"&&GameControl.control.Motor2Check=="No")
							{
								MotorUpgradeShadow.SetActive(true);
								SimpleTapBlock.Play();
								MotorLock.SetActive (false);
								MotorLock.SetActive (true);
								MotorUpgradeButtonTouched =true;
							}
							// Owning either motor opens the upgrade screen, and the buy button and
							// lock stay hidden while it is open.
							if(GameControl.control.Motor1Check=="Yes"||GameControl.control.Motor2Check=="Yes")
							{
								MotorUpgradeShadow.SetActive(true);
								TapOpen.Play ();
								MainMenuAC.Play ("MainMenuCRideUpgrade");
								MCamHolder.Play("MainMenuMCamHolderRidePosUpgrade");
								MotorBuyButton.gameObject.SetActive (false);
								MotorLock.SetActive (false);
								Do = false;
								
								DoDelay = 1.25f;
								StartCoroutine ("WaitDo");
								
								MotorUpgradeButtonTouched =true;
							}
						}
					}
					//MotorUpgradeXButton//
					if (hit.collider == MotorUpgradeXButton)
					{
						if(Do == true&&MotorUpgradeXButtonTouched==false)
						{
							
							MotorUpgradeXShadow.SetActive(true);
							TapClose.Play ();
							MainMenuAC.Play ("MainMenuCRideUpgradeBack");
							MCamHolder.Play("MainMenuMCamHolderRidePosUpgradeBack");
							
							// Only Motor 2's buy button and lock are restored here, and only while
							// Motor 2 is in view and unbought.
							if(Motor2.activeInHierarchy&&GameControl.control.Motor2Check=="No")
							{
								MotorBuyButton.gameObject.SetActive (true);
								MotorLock.SetActive (false);
								MotorLock.SetActive (true);
							}
							
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							MotorUpgradeXButtonTouched =true;
						}
					}
					//MotorX//
					if (hit.collider == MotorXButton)
					{
						// Motor X starts WaitMisakiMotor and WaitRainPlay, hides the buy button
						// and lock, and gives WaitDo DoDelay 3.5. The save runs on release.
						if(Do==true&&MotorXButtonTouched==false)
						{
							MotorXShadow.SetActive(true);
							StartCoroutine("WaitMisakiMotor");
							TapClose.Play ();
							MainMenuAC.Play ("MainMenuCRideChosenBack");
							MCamHolder.Play("MainMenuMCamHolderRidePosBack");
							MotorBuyButton.gameObject.SetActive (false);
							MotorLock.SetActive (false);
							Do = false;
							DoDelay = 3.5f;
							StartCoroutine ("WaitDo");
							StartCoroutine ("WaitRainPlay");
							
							MotorXButtonTouched =true;
						}
					}



					//MotorGasButton//
					if (hit.collider == MotorGasButton)
					{
						// This is the same three-tab switch as the car's, on the motor screen.
						if(Do==true&&MotorGasButtonTouched==false)
						{
							SimpleTap.Play();
							MotorGasRed.SetActive(true);
							MotorPerfRed.SetActive(false);
							MotorEngineRed.SetActive(false);
							
							MotorGasDis.SetActive(true);
							MotorPerfDis.SetActive(false);
							MotorEngineDis.SetActive(false);
							
							MotorGasButtonTouched =true;
						}
					}
					//MotorPerfButton//
					if (hit.collider == MotorPerfButton)
					{
						if(Do==true&&MotorPerfButtonTouched==false)
						{
							SimpleTap.Play();
							MotorGasRed.SetActive(false);
							MotorPerfRed.SetActive(true);
							MotorEngineRed.SetActive(false);
							
							MotorGasDis.SetActive(false);
							MotorPerfDis.SetActive(true);
							MotorEngineDis.SetActive(false);
							
							MotorPerfButtonTouched =true;
						}
					}
					//MotorEngineButton//
					if (hit.collider == MotorEngineButton)
					{
						if(Do==true&&MotorEngineButtonTouched==false)
						{
							SimpleTap.Play();
							MotorGasRed.SetActive(false);
							MotorPerfRed.SetActive(false);
							MotorEngineRed.SetActive(true);
							
							MotorGasDis.SetActive(false);
							MotorPerfDis.SetActive(false);
							MotorEngineDis.SetActive(true);
							
							MotorEngineButtonTouched =true;
						}
					}
					
					
					//Upgrades//
					//UpMotorGasButton//
					if (hit.collider == UpMotorGasButton)
					{
						if(Do==true&&UpMotorGasButtonTouched==false)
						{
							UpMotorGasShadow.SetActive(true);
							UpMotorGasButtonTouched = true;
						}
						
					}
					//UpMotorPerfButton//
					if (hit.collider == UpMotorPerfButton)
					{
						if(Do==true&&UpMotorPerfButtonTouched==false)
						{
							UpMotorPerfShadow.SetActive(true);
							UpMotorPerfButtonTouched = true;
						}
						
					}
					//UpMotorEngineButton//
					if (hit.collider == UpMotorEngineButton)
					{
						if(Do==true&&UpMotorEngineButtonTouched==false)
						{
							UpMotorEngineShadow.SetActive(true);
							UpMotorEngineButtonTouched = true;
						}
					}
					
					
					//MotorPlayButton//
					if (hit.collider == MotorPlayButton)
					{
						// Motor Play only marks the press; ownership is checked and the ride
						// started on release.
						if(Do==true&&MotorPlayButtonTouched==false)
						{
							MotorPlayShadow.SetActive(true);
							MotorPlayButtonTouched =true;
						}
					}
					
					//MotorUpdateGasButton//
					if (hit.collider == MotorUpdateGasButton)
					{
						if(Do==true&&MotorUpdateGasButtonTouched==false)
						{
							MotorUpdateGasShadow.SetActive(true);
							SimpleTap.Play();
							MotorUpdateGasButtonTouched =true;
						}
					}
					//MotorUpdatePerfButton//
					if (hit.collider == MotorUpdatePerfButton)
					{
						if(Do==true&&MotorUpdatePerfButtonTouched==false)
						{
							MotorUpdatePerfShadow.SetActive(true);
							SimpleTap.Play();
							MotorUpdatePerfButtonTouched =true;
						}
					}
					//MotorUpdateEngineButton//
					if (hit.collider == MotorUpdateEngineButton)
					{
						if(Do==true&&MotorUpdateEngineButtonTouched==false)
						{
							MotorUpdateEngineShadow.SetActive(true);
							SimpleTap.Play();
							MotorUpdateEngineButtonTouched =true;
						}
					}
					
					
					
					//Motor 1 Button//
					if (hit.collider == Motor1Button)
					{
						// Motor 1 is bought with 4500 coins on release.
						if(Do==true&&Motor1ButtonTouched==false)
						{
							Motor1ButtonTouched =true;
						}
					}
					
					
					
					//Store//
					//Store//
					if (hit.collider == StoreButton)
					{
						// Store acts on press. Calculate fills the store's counters before the
						// open clip plays, StoreDrag turns on the page scrolling at the end of
						// Update, and WaitDo gets DoDelay 0.85.
						if(Do==true&&StoreButtonTouched==false)
						{
							// Each way into the store sets its own flag: XStore here, and
							// XStoreMain, XStoreCar and XStoreMotor from the three not-enough
							// panels. All four entries clear PMStore.
							XStore=true;
							Calculate();
							StoreShadow.SetActive(true);
							TapOpen.Play();
							MainMenuAC.Play ("MainMenuStore");
							PMStore=false;
							Do = false;
							DoDelay = 0.85f;
							StartCoroutine ("WaitDo");
							StoreDrag=true;
							StoreButtonTouched =true;
						}
					}
					
					//Store Ad Button//
					if (hit.collider == StoreAdButton)
					{
						// The store item buttons test StoreBlocked instead of Do. StoreBlocked is
						// set while the store page is being dragged and while a not-enough panel
						// is up, so no item responds during either.
						if(StoreBlocked==false&&StoreAdButtonTouched==false)
						{
							StoreAdShadow.SetActive(true);
							SimpleTap.Play();
							StoreAdButtonTouched =true;
						}
					}
					
					//Store X//
					if (hit.collider == StoreXButton)
					{
						// Store X needs both Do and StoreBlocked clear, so the store cannot close
						// while its page is held, while a panel is open, or while the opening
						// WaitDo is pending.
						if(Do==true&&StoreBlocked==false&&StoreXButtonTouched==false)
						{
							StoreXShadow.SetActive(true);
							TapClose.Play();
							StoreXButtonTouched =true;
						}
					}
					
					//Credits B//
					if (hit.collider == CButton)
					{
						// Credits acts on press and turns on CDrag for the credits page scroll.
						if(Do==true&&CButtonTouched==false)
						{
							CButtonShadow.SetActive(true);
							TapOpen.Play();
							MainMenuAC.Play ("CreditsPageIn");
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							CDrag = true;
							CButtonTouched =true;
						}
					}
					//Credits X//
					if (hit.collider == CXButton)
					{
						// Credits X marks the press; the page closes on release.
						if(Do==true&&CXButtonTouched==false)
						{
							CXButtonShadow.SetActive(true);
							TapClose.Play();
							CXButtonTouched =true;
						}
					}
					
					//Store EB Button//
					if (hit.collider == StoreEBButton)
					{
						// The energy boost, battery and coins items buy on release, where the coin
						// or gem balance is checked.
						if(StoreBlocked==false&&StoreEBButtonTouched==false)
						{
							StoreEBShadow.SetActive(true);
							SimpleTap.Play();
							StoreEBButtonTouched =true;
						}
					}
					//StoreBatteryButton
					if (hit.collider == StoreBatteryButton)
					{
						if(StoreBlocked==false&&StoreBatteryButtonTouched==false)
						{
							
							StoreBatteryShadow.SetActive(true);
							SimpleTap.Play();
							
						
							StoreBatteryButtonTouched =true;
							
						}
					}
					//Store Coins Button//
					if (hit.collider == StoreCoinsButton)
					{
						if(StoreBlocked==false&&StoreCoinsButtonTouched==false)
						{
							
							StoreCoinsShadow.SetActive(true);
							SimpleTap.Play();
							
						
							StoreCoinsButtonTouched =true;
							
						}
					}
					
					//Coins Money Button//
					if (hit.collider == BuyCoinsMoneyButton)
					{
						// The real-money coin purchase starts on press and has no Do or
						// StoreBlocked test, so it answers while StoreBlocked is set. Its Cancel
						// sibling clears StoreBlocked and turns StoreDrag back on, undoing what
						// the not-enough branches of the store items set.
						if(BuyCoinsMoneyButtonTouched==false)
						{
							
							BuyCoinsMoneyShadow.SetActive(true);
							SimpleTap.Play();
							Buy_680_COINS();
							BuyCoinsMoneyButtonTouched =true;
							
						}
					}
					//Coins Money Cancel//
					if (hit.collider == CancelCoinsMoneyButton)
					{
						if(CancelCoinsMoneyButtonTouched==false)
						{
							
							CancelCoinsMoneyShadow.SetActive(true);
							SimpleTap.Play();
							MainMenuAC.Play("MainMenuNotEnoughCoinsCancle");
							StoreBlocked=false;
							StoreDrag=true;
							CancelCoinsMoneyButtonTouched =true;
							
						}
					}
					
					//Gems Money Button//
					if (hit.collider == BuyGemsMoneyButton)
					{
						// This works as the coin button does, with the 8-gem product and the gems
						// panel's cancel.
						if(BuyGemsMoneyButtonTouched==false)
						{
							
							BuyGemsMoneyShadow.SetActive(true);
							SimpleTap.Play();
							Buy_8_GEMS();
							BuyGemsMoneyButtonTouched =true;
							
						}
					}
					//Gems Money Cancel//
					if (hit.collider == CancelGemsMoneyButton)
					{
						if(CancelGemsMoneyButtonTouched==false)
						{
							
							CancelGemsMoneyShadow.SetActive(true);
							SimpleTap.Play();
							MainMenuAC.Play("MainMenuNotEnoughGemsCancle");
							StoreBlocked=false;
							StoreDrag=true;
							CancelGemsMoneyButtonTouched =true;
							
						}
					}
					
					//Store VP Button//
					if (hit.collider == StoreVPButton)
					{
						// The value pack is bought on release.
						if(StoreBlocked==false&&StoreVPButtonTouched==false)
						{
							StoreVPShadow.SetActive(true);
							SimpleTap.Play();
							
							
							StoreVPButtonTouched =true;
						}
					}
					
					//Store Gems Button//
					if (hit.collider == StoreGemsButton)
					{
						if(StoreBlocked==false&&StoreGemsButtonTouched==false)
						{
							StoreGemsShadow.SetActive(true);
							SimpleTap.Play();
							
							StoreGemsButtonTouched =true;
						}
					}


					//Worlds//
					if (hit.collider == MoreGamesButton)
					{
						// More Games acts on press and turns on MGDrag for its page scroll, with
						// DoDelay 1 for WaitDo.
						if(Do==true&&MoreGamesButtonTouched==false)
						{
							MoreGamesShadow.SetActive(true);
							TapOpen.Play();
							MainMenuAC.Play ("MainMenuMoreGames");
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							MGDrag=true;
							MoreGamesButtonTouched =true;
						}
					}
					
					//More Games X//
					if (hit.collider == MoreGamesXButton)
					{
						// More Games X closes on release. Like Store X it waits for StoreBlocked,
						// which a drag of the more-games page also sets.
						if(Do==true&&StoreBlocked==false&&MoreGamesXButtonTouched==false)
						{
							MoreGamesXShadow.SetActive(true);
							TapClose.Play();
							MoreGamesXButtonTouched =true;
						}
					}
					
					//MG Arrow Right//
					if (hit.collider == MGArrowRightButton)
					{
						// The slide arrows test only StoreBlocked, and the slide changes on
						// release.
						if(StoreBlocked==false&&MGArrowRightButtonTouched==false)
						{
							MGArrowRightShadow.SetActive(true);
							SimpleTap.Play();
							MGArrowRightButtonTouched =true;
						}
					}
					//MG Arrow Left//
					if (hit.collider == MGArrowLeftButton)
					{
						if(StoreBlocked==false&&MGArrowLeftButtonTouched==false)
						{
							MGArrowLeftShadow.SetActive(true);
							SimpleTap.Play();
							MGArrowLeftButtonTouched =true;
						}
					}
					
					//More Games Ralnerix//
					if (hit.collider == RalnerixGoogleButton)
					{
						// The link opens on release through OpenURL.
						if(StoreBlocked==false&&RalnerixGoogleButtonTouched==false)
						{
							RalnerixGoogleShadow.SetActive(true);
							SimpleTap.Play();
							
							RalnerixGoogleButtonTouched =true;
						}
					}


					//Character Selecting//
					//CC Arrow Left Button//
					if (hit.collider == CCArrowLeftButton)
					{
						// The direction flag is set before CharacterSelection reads and clears it.
						// Do is cleared with DoDelay 0.5, so one tap moves one character.
						if(Do==true&&CCArrowLeftButtonTouched==false)
						{
							CCArrowLeftShadow.SetActive(true);
							SimpleTap.Play();
							CCLeft=true;
							CharacterSelection();
							CCArrowLeftButtonTouched =true;
							Do = false;
							DoDelay = 0.5f;
							StartCoroutine ("WaitDo");
						}
					}
					//CC Arrow Right Button//
					if (hit.collider == CCArrowRightButton)
					{
						if(Do==true&&CCArrowRightButtonTouched==false)
						{
							CCArrowRightShadow.SetActive(true);
							SimpleTap.Play();
							CCRight=true;
							
							CharacterSelection();
							CCArrowRightButtonTouched =true;
							Do = false;
							DoDelay = 0.5f;
							StartCoroutine ("WaitDo");
						}
					}
					//CC Select Button//
					if (hit.collider == CCSelectButton)
					{
						// CC Select opens the outfit screen for the character in view. It shows
						// the lock and price of the outfit already selected, much as
						// CostumSelection does after each step, and WaitDo gets DoDelay 1.25.
						if(Do==true&&CCSelectButtonTouched==false)
						{
							
							CCSelectShadow.SetActive(true);
							
							
							// Every price tag and the lock are hidden first, and then the active
							// outfit turns back on only its own: School its gift tag, HeadPhone
							// price 1 and Hat price 2, each only while locked. Default has no
							// price.
							if(YoshikoHolder.activeInHierarchy)
							{
								SimpleTap.Play();
								MainMenuAC.Play ("MainMenuCChosen");
								MCamHolder.Play("MainMenuMCamHolderCCCPos");
	
								LockIcon.SetActive(false);
								YoshikoPrice1.SetActive(false);
								YoshikoPrice2.SetActive(false);
								YoshikoPriceGift.SetActive(false);
								
								if(YoshikoDefault.gameObject.activeInHierarchy)
								{
									YoshikoDefault.Play ("WAIT04");
									LockIcon.SetActive(false);
									
									YoshikoPrice1.SetActive(false);
									YoshikoPrice2.SetActive(false);
									YoshikoPriceGift.SetActive(false);
								}
								if(YoshikoSchool.gameObject.activeInHierarchy)
								{
									YoshikoSchool.Play ("WAIT04");
									if(YoshikoSchoolUnlocked==false)
									{
										LockIcon.SetActive(true);
										
										YoshikoPrice1.SetActive(false);
										YoshikoPrice2.SetActive(false);
										YoshikoPriceGift.SetActive(true);
									}
									if(YoshikoSchoolUnlocked==true)
									{
										LockIcon.SetActive(false);
										
										YoshikoPrice1.SetActive(false);
										YoshikoPrice2.SetActive(false);
										YoshikoPriceGift.SetActive(false);
									}
								}
								if(YoshikoHat.gameObject.activeInHierarchy)
								{
									YoshikoHat.Play ("WAIT04");
									if(YoshikoHatUnlocked==false)
									{
										LockIcon.SetActive(true);
										
										YoshikoPrice1.SetActive(false);
										YoshikoPrice2.SetActive(true);
										YoshikoPriceGift.SetActive(false);
									}
									if(YoshikoHatUnlocked==true)
									{
										LockIcon.SetActive(false);
										
										YoshikoPrice1.SetActive(false);
										YoshikoPrice2.SetActive(false);
										YoshikoPriceGift.SetActive(false);
									}
								}
								if(YoshikoHeadPhone.gameObject.activeInHierarchy)
								{
									YoshikoHeadPhone.Play ("WAIT04");
									if(YoshikoHeadPhoneUnlocked==false)
									{
										LockIcon.SetActive(true);
										
										YoshikoPrice1.SetActive(true);
										YoshikoPrice2.SetActive(false);
										YoshikoPriceGift.SetActive(false);
									}
									if(YoshikoHeadPhoneUnlocked==true)
									{
										LockIcon.SetActive(false);
										
										YoshikoPrice1.SetActive(false);
										YoshikoPrice2.SetActive(false);
										YoshikoPriceGift.SetActive(false);
									}
								}
								
								MisakiPrice1.SetActive(false);
								MisakiPrice2.SetActive(false);
								
								ItsukiPrice1.SetActive(false);
								ItsukiPrice2.SetActive(false);
								
								
							}
							
							// Riku's branch hides every tag and the lock, even when Riku1 is in
							// view and locked. CostumSelection shows Misaki price 1 after the
							// first step.
							if(MisakiHolder.activeInHierarchy)
							{
								SimpleTap.Play();
								MainMenuAC.Play ("MainMenuCChosen");
								MCamHolder.Play("MainMenuMCamHolderCCCPos");
								
								LockIcon.SetActive(false);
								
								YoshikoPrice1.SetActive(false);
								YoshikoPrice2.SetActive(false);
								
								MisakiPrice1.SetActive(false);
								MisakiPrice2.SetActive(false);
								
								ItsukiPrice1.SetActive(false);
								ItsukiPrice2.SetActive(false);
								
								YoshikoPriceGift.SetActive(false);
								
								if(Riku.gameObject.activeInHierarchy)
								{
									Riku.Play ("Costums");
								}
								if(Riku1.gameObject.activeInHierarchy)
								{
									Riku1.Play ("Costums");
								}
								
							}
							
							// Itsuki's branch sets his lock and tags but plays no tap sound and no
							// menu or camera clip. Red takes price 2, White price 1, and Blue has
							// none.
							if(ItsukiHolder.activeInHierarchy)
							{
								LockIcon.SetActive(false);
								
								ItsukiPrice1.SetActive(false);
								ItsukiPrice2.SetActive(false);
								
								if(ItsukiRed.gameObject.activeInHierarchy)
								{
									ItsukiRed.Play ("nod_01");
									if(ItsukiRedUnlocked==false)
									{
										LockIcon.SetActive(true);
										
										ItsukiPrice1.SetActive(false);
										ItsukiPrice2.SetActive(true);
									}
									if(ItsukiRedUnlocked==true)
									{
										LockIcon.SetActive(false);
										
										ItsukiPrice1.SetActive(false);
										ItsukiPrice2.SetActive(false);
									}
								}
								if(ItsukiBlue.gameObject.activeInHierarchy)
								{
									ItsukiBlue.Play ("nod_01");
									LockIcon.SetActive(false);
									
									ItsukiPrice1.SetActive(false);
									ItsukiPrice2.SetActive(false);
								}
								if(ItsukiWhite.gameObject.activeInHierarchy)
								{
									ItsukiWhite.Play ("nod_01");
									if(ItsukiWhiteUnlocked==false)
									{
										LockIcon.SetActive(true);
										
										ItsukiPrice1.SetActive(true);
										ItsukiPrice2.SetActive(false);
									}
									if(ItsukiWhiteUnlocked==true)
									{
										LockIcon.SetActive(false);
										
										ItsukiPrice1.SetActive(false);
										ItsukiPrice2.SetActive(false);
									}
								}
								
								YoshikoPrice1.SetActive(false);
								YoshikoPrice2.SetActive(false);
								YoshikoPriceGift.SetActive(false);
								
								MisakiPrice1.SetActive(false);
								MisakiPrice2.SetActive(false);
							}
							
							CCSelectButtonTouched =true;
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
						}
					}
					
					//CC X//
					if (hit.collider == CCXButton)
					{
						// CC X starts WaitCHolderOff, which the Run card stops by name.
						if(Do==true&&CCXButtonTouched==false)
						{
							StartCoroutine ("WaitCHolderOff");
							
							CCXShadow.SetActive(true);
							TapClose.Play();
							MainMenuAC.Play ("MainMenuChnageStyle");
							MCamHolder.Play("MainMenuMCamHolderCCPosBack");
							CCXButtonTouched = true;
							
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
						}
					}
					//CCC Arrow Left Button//
					if (hit.collider == CCCArrowLeftButton)
					{
						// The outfit arrows work like the character arrows but call
						// CostumSelection.
						if(Do==true&&CCCArrowLeftButtonTouched==false)
						{
							CCCArrowLeftShadow.SetActive(true);
							SimpleTap.Play();
							CCCLeft=true;
							
							CostumSelection();
							CCCArrowLeftButtonTouched =true;
							Do = false;
							DoDelay = 0.5f;
							StartCoroutine ("WaitDo");
						}
					}
					//CCC Arrow Right Button//
					if (hit.collider == CCCArrowRightButton)
					{
						if(Do==true&&CCCArrowRightButtonTouched==false)
						{
							CCCArrowRightShadow.SetActive(true);
							SimpleTap.Play();
							CCCRight=true;
							
							CostumSelection();
							CCCArrowRightButtonTouched =true;
							Do = false;
							DoDelay = 0.5f;
							StartCoroutine ("WaitDo");
						}
					}
					//CCC Select Button//
					if (hit.collider == CCCSelectButton)
					{
						// The press only clears Do with DoDelay 1.25. The outfit is chosen in the
						// release section, which does not test Do, so clearing Do here does not
						// stop it.
						if(Do==true&&CCCSelectButtonTouched==false)
						{
							CCCSelectShadow.SetActive(true);
							CCCSelectButtonTouched = true;
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							
						}
					}
					//CCC X//
					if (hit.collider == CCCXButton)
					{
						// Leaving the outfit screen is allowed only with an unlocked outfit in
						// view; a locked one plays the block sound and flashes LockIcon instead.
						// Riku and Yoshiko's Default are not checked. Only the branches below set
						// CCCXButtonTouched, so when none of them is active the press sets no
						// flag.
						if(Do==true&&CCCXButtonTouched==false)
						{
							CCCXShadow.SetActive(true);
							
							if(MisakiHolder.activeInHierarchy)
							{
								if(Riku.gameObject.activeInHierarchy)
								{
									SimpleTap.Play();
									MainMenuAC.Play ("MainMenuCChosenBack");
									MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
									CCCXButtonTouched = true;
									
									Do = false;
									DoDelay = 1.25f;
									StartCoroutine ("WaitDo");
								}
								if(Riku1.gameObject.activeInHierarchy)
								{
									// Riku1 is tested on GameControl's string, while Yoshiko's
									// outfits below use local bools that the price releases set
									// together with GameControl's strings.
									if(GameControl.control.Riku1Unlocked=="No")
									{
										SimpleTapBlock.Play();
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);

										
										CCCXButtonTouched = true;
									}
									if(GameControl.control.Riku1Unlocked=="Yes")
									{
										SimpleTap.Play();
										MainMenuAC.Play ("MainMenuCChosenBack");
										MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
										CCCXButtonTouched = true;
										
										Do = false;
										DoDelay = 1.25f;
										StartCoroutine ("WaitDo");
									}
								}
							}
							if(YoshikoHolder.activeInHierarchy)
							{
								if(YoshikoDefault.gameObject.activeInHierarchy)
								{
									SimpleTap.Play();
									MainMenuAC.Play ("MainMenuCChosenBack");
									MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
									CCCXButtonTouched = true;
									
									Do = false;
									DoDelay = 1.25f;
									StartCoroutine ("WaitDo");
								}
								if(YoshikoSchool.gameObject.activeInHierarchy)
								{
									if (YoshikoSchoolUnlocked==false)
									{
										SimpleTapBlock.Play();
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
										
										
										CCCXButtonTouched = true;
									}
									if (YoshikoSchoolUnlocked==true)
									{
										SimpleTap.Play();
										MainMenuAC.Play ("MainMenuCChosenBack");
										MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
										CCCXButtonTouched = true;
										
										Do = false;
										DoDelay = 1.25f;
										StartCoroutine ("WaitDo");
									}
								}
								if(YoshikoHat.gameObject.activeInHierarchy)
								{
									if (YoshikoHatUnlocked==false)
									{
										SimpleTapBlock.Play();
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
										
										
										CCCXButtonTouched = true;
									}
									if (YoshikoHatUnlocked==true)
									{
										SimpleTap.Play();
										MainMenuAC.Play ("MainMenuCChosenBack");
										MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
										CCCXButtonTouched = true;
										
										Do = false;
										DoDelay = 1.25f;
										StartCoroutine ("WaitDo");
									}
								}
								if(YoshikoHeadPhone.gameObject.activeInHierarchy)
								{
									if (YoshikoHeadPhoneUnlocked==false)
									{
										SimpleTapBlock.Play();
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
										
										
										CCCXButtonTouched = true;
									}
									if (YoshikoHeadPhoneUnlocked==true)
									{
										SimpleTap.Play();
										MainMenuAC.Play ("MainMenuCChosenBack");
										MCamHolder.Play("MainMenuMCamHolderCCCPosBack");
										CCCXButtonTouched = true;
										
										Do = false;
										DoDelay = 1.25f;
										StartCoroutine ("WaitDo");
									}
								}
							}
						}
					}
					
					

					//Yoshiko Gift Button//
					if (hit.collider == YoshikoGiftButton)
					{
						// The gift unlocks School through AdYoshikoUnlockSchool on press; School
						// has no coin price.
						if(Do==true&&YoshikoGiftButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							YoshikoGiftButtonTouched =true;
							AdYoshikoUnlockSchool();
						}
					}
					
					//Yoshiko 1 Price Button//
					if (hit.collider == YoshikoPrice1Button)
					{
						// All six price tags share YoshikoGiftShadow. The coins are checked and
						// taken on release.
						if(Do==true&&YoshikoPrice1ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							YoshikoPrice1ButtonTouched =true;
						}
					}
					//Yoshiko 2 Price Button//
					if (hit.collider == YoshikoPrice2Button)
					{
						if(Do==true&&YoshikoPrice2ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							YoshikoPrice2ButtonTouched =true;
						}
					}
					//Misaki 1 Price Button//
					if (hit.collider == MisakiPrice1Button)
					{
						if(Do==true&&MisakiPrice1ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							MisakiPrice1ButtonTouched =true;
						}
					}
					//Misaki 2 Price Button//
					if (hit.collider == MisakiPrice2Button)
					{
						if(Do==true&&MisakiPrice2ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							MisakiPrice2ButtonTouched =true;
						}
					}
					//Itsuki 1 Price Button//
					if (hit.collider == ItsukiPrice1Button)
					{
						if(Do==true&&ItsukiPrice1ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							ItsukiPrice1ButtonTouched =true;
						}
					}
					//Itsuki 2 Price Button//
					if (hit.collider == ItsukiPrice2Button)
					{
						if(Do==true&&ItsukiPrice2ButtonTouched==false)
						{
							YoshikoGiftShadow.SetActive(true);
							SimpleTap.Play();
							ItsukiPrice2ButtonTouched =true;
						}
					}


					//Store Not Enough Accept//
					if (hit.collider == NGAcceptButton)
					{
						// The main not-enough panel has no Do test, because the price releases
						// that show it leave Do false without starting WaitDo. Accept opens the
						// store with XStoreMain, and both buttons give WaitDo DoDelay 1.25.
						if(NGAcceptButtonTouched==false)
						{
							XStoreMain=true;
							NGAcceptShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsMainAccept");
							StoreDrag=true;
							PMStore=false;
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							NGAcceptButtonTouched =true;
						}
					}
					//Store Not Enough Cancle//
					if (hit.collider == NGCancelButton)
					{
						// Cancel refreshes the store counters and plays the panel's cancel clip
						// without opening the store.
						if(NGCancelButtonTouched==false)
						{
							NGCancelShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsMainCancel");
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							NGCancelButtonTouched =true;
						}
					}

					
					
					//Car Store Not Enough Accept//
					if (hit.collider == CarAcceptStoreButton)
					{
						// When coins are short, the car upgrade releases play
						// MainMenuNotEnoughCoinsCar and leave Do false, and these two buttons,
						// free of the Do test, answer that. Accept opens the store with XStoreCar.
						if(CarAcceptStoreButtonTouched==false)
						{
							XStoreCar=true;
							CarAcceptStoreShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsCarAccept");
							PMStore=false;
							StoreDrag=true;
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							CarAcceptStoreButtonTouched =true;
						}
					}
					//Car Store Not Enough Cancle//
					if (hit.collider == CarCancelStoreButton)
					{
						if(CarCancelStoreButtonTouched==false)
						{
							CarCancelStoreShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsCarCancel");
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							CarCancelStoreButtonTouched =true;
						}
					}


					
					//Motor Store Not Enough Accept//
					if (hit.collider == MotorAcceptStoreButton)
					{
						// The motor panel works the same way and answers the motor upgrade
						// releases; Accept opens the store with XStoreMotor.
						if(MotorAcceptStoreButtonTouched==false)
						{
							XStoreMotor=true;
							MotorAcceptStoreShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsMotorAccept");
							PMStore=false;
							StoreDrag=true;
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							MotorAcceptStoreButtonTouched =true;
						}
					}
					//Motor Store Not Enough Cancle//
					if (hit.collider == MotorCancelStoreButton)
					{
						if(MotorCancelStoreButtonTouched==false)
						{
							MotorCancelStoreShadow.SetActive(true);
							SimpleTap.Play();
							Calculate();
							MainMenuAC.Play ("MainMenuNotEnoughCoinsMotorCancel");
							Do = false;
							DoDelay = 1.25f;
							StartCoroutine ("WaitDo");
							MotorCancelStoreButtonTouched =true;
						}
					}
				}
				else
				{
					// A touch whose ray hits nothing releases every press through TouchEnded, so
					// sliding a held finger off a button into empty space cancels it. Sliding onto
					// another collider does not.
					TouchEnded();
				}
				
				// The release section casts the same ray again and acts only when the touch ends
				// with its ray still on the pressed button. A press lifted over another collider
				// keeps its flag until TouchEnded runs.
				if(Physics.Raycast (ray, out hit))
				{
					// The press block above runs in every phase, so when a touch reaches a button
					// only in its Ended frame, a press whose test passes is pressed and released
					// in that same frame.
					if (Input.GetTouch (i).phase == TouchPhase.Ended)
					{
						
						//LetsPlay//
						if (LetsPlayButtonTouched == true && hit.collider == LetsPlayButton)
						{
							LetsPlayShadow.SetActive(false);
							LetsPlayButtonTouched = false;
						}
						
						//Options//
						if (OptionsButtonTouched == true && hit.collider == OptionsButton)
						{
							OptionsShadow.SetActive(false);
							OptionsButtonTouched = false;
						}
						//Options X//
						if (OptionsXButtonTouched == true && hit.collider == OptionsXButton)
						{
							OptionsXShadow.SetActive(false);
							
							// If nothing changed, the options panel closes and WaitDo gets DoDelay
							// 1.5. If anything changed, the restart question opens and Do stays
							// false with no WaitDo, so the menu waits for Restart Cancel or
							// Accept.
							if(currentBR==GameControl.control.BrightnessSelected&&currentHDR==GameControl.control.HDRSelected&&currentMB==GameControl.control.MotionBlurSelected&&currentRes==GameControl.control.ResSelected)
							{
								TapOpen.Play();
								MainMenuAC.Play ("MainMenuOptionsBack");
								Do = false;	
								DoDelay = 1.5f;
								StartCoroutine ("WaitDo");
							}
							
							if(currentBR!=GameControl.control.BrightnessSelected||currentHDR!=GameControl.control.HDRSelected||currentMB!=GameControl.control.MotionBlurSelected||currentRes!=GameControl.control.ResSelected)
							{
								TapOpen.Play();
								// RestartOptQ is switched on first, because a disabled Animator
								// does not advance its clips.
								RestartOptQ.enabled = true;
								RestartOptQ.Play ("BackToMainMenuPannelIn");
								Do = false;	
							}
							
							OptionsXButtonTouched = false;
						}
						
						//Restart Cancel//
						if (hit.collider == RestartOptCancelButton && RestartOptCancelButtonTouched == true)
						{
							// Cancel writes the snapshot back into all four settings and runs
							// OptionsExecuter on the restored values. For example, if Dark was
							// picked while Normal was saved, Normal is put back.
							RestartOptCancelButtonShadow.SetActive(false);
							
							// Cancel puts back the values taken when Options opened and applies
							// them again.
							GameControl.control.BrightnessSelected = currentBR;
							GameControl.control.HDRSelected = currentHDR;
							GameControl.control.MotionBlurSelected = currentMB;
							GameControl.control.ResSelected = currentRes;
							OptionsExecuter();
							
							RestartOptQ.Play("BackToMainMenuPannelOut");
							// WaitQBack is stopped before it is started, so only one run is left
							// even after a quick second answer.
							StopCoroutine("WaitQBack");
							StartCoroutine("WaitQBack");
							
							Do = false;	
							MainMenuAC.Play ("MainMenuOptionsBack");
							DoDelay = 1.5f;
							StartCoroutine ("WaitDo");
							
							SimpleTap.Play();
							RestartOptCancelButtonTouched = false;
						}
						
						//Restart Accept//
						if (hit.collider == RestartOptAcceptButton && RestartOptAcceptButtonTouched == true)
						{
							// Accept keeps the new values and calls Save. Do is already false from
							// the Options X release, and WaitDo gets DoDelay 1.5.
							RestartOptAcceptButtonShadow.SetActive(false);
							
							SimpleTap.Play();
							
							//Back
							StopCoroutine("WaitQBack");
							StartCoroutine("WaitQBack");
							RestartOptQ.Play("BackToMainMenuPannelOut");
							
							MainMenuAC.Play ("MainMenuOptionsBack");
							DoDelay = 1.5f;
							StartCoroutine ("WaitDo");
							
							GameControl.control.Save();
							RestartOptAcceptButtonTouched = false;
						}


						//Leader Board//
						if (hit.collider == LeaderBoardButton && LeaderBoardButtonTouched == true)
						{
							ShowLeaderboard();
							LeaderBoardButtonTouched = false;
						}


						//Car Buy//
						if (hit.collider == CarBuyButton && CarBuyButtonTouched == true)
						{
							// The purchase call follows the car in view, car 2 or car 3, and
							// IAPIni is set after either.
							CarBuyButtonShadow.SetActive(false);
							SimpleTap.Play();
							if(Lamborghini.activeInHierarchy)
							{
								Buy_Lambotghini();
							}
							if(AudiR8.activeInHierarchy)
							{
								Buy_AudiR8();
							}
							IAPIni=true;
							
							CarBuyButtonTouched = false;
						}
						
						//Motor Buy//
						if (hit.collider == MotorBuyButton && MotorBuyButtonTouched == true)
						{
							MotorBuyButtonShadow.SetActive(false);
							SimpleTap.Play();
							if(Motor2.activeInHierarchy)
							{
								Buy_Motor2();
							}
							IAPIni=true;
							
							MotorBuyButtonTouched = false;
						}
						
						//Yoshiko Info//
						if (hit.collider == YoshikoInfoButton && YoshikoInfoButtonTouched == true)
						{
							// The Yoshiko info button serves both runners: the Yoshiko or Riku
							// page is chosen by which holder is active, and the other two pages
							// are hidden.
							MainMenuAC.Play ("YoshikoInfo");
							MCamHolder.Play("MainMenuMCamHolderYoshikoInfo");

							if(YoshikoHolder.activeInHierarchy)
							{
								YoshikoInfo.SetActive(true);
								RikuInfo.SetActive(false);
							}
							if(MisakiHolder.activeInHierarchy)
							{
								YoshikoInfo.SetActive(false);
								RikuInfo.SetActive(true);
							}
							ItsukiInfo.SetActive(false);
							MisakiInfo.SetActive(false);
							
							YoshikoInfoButtonTouched = false;
							TapOpen.Play ();

							Do = false;
							DoDelay = 1.5f;
							// WaitDo is started here with the method form. StopCoroutine("WaitDo")
							// in the Open release stops only runs started by name, so it cannot
							// stop this one.
							StartCoroutine (WaitDo ());
						}
						//Yoshiko Info Back//
						if (hit.collider == YoshikoInfoBackButton && YoshikoInfoBackButtonTouched == true)
						{
							YoshikoInfoBackShadow.SetActive(false);
							
							MainMenuAC.Play ("YoshikoInfoBack");
							MCamHolder.Play("MainMenuMCamHolderYoshikoInfoBack");
							
							YoshikoInfoBackButtonTouched = false;
							TapClose.Play ();

							Do = false;
							DoDelay = 1.5f;
							StartCoroutine (WaitDo ());
						}


						//Misaki Info//
						if (hit.collider == MisakiInfoButton && MisakiInfoButtonTouched == true)
						{
							MainMenuAC.Play ("MisakiInfo");
							MCamHolder.Play("MainMenuMCamHolderMisakiInfo");
							
							YoshikoInfo.SetActive(false);
							RikuInfo.SetActive(false);
							ItsukiInfo.SetActive(false);
							MisakiInfo.SetActive(true);
							
							MisakiInfoButtonTouched = false;
							TapOpen.Play ();

							Do = false;
							DoDelay = 1.5f;
							StartCoroutine (WaitDo ());
						}
						//Misaki Info Back//
						if (hit.collider == MisakiInfoBackButton && MisakiInfoBackButtonTouched == true)
						{
							MisakiInfoBackShadow.SetActive(false);
							
							MainMenuAC.Play ("MisakiInfoBack");
							MCamHolder.Play("MainMenuMCamHolderMisakiInfoBack");
							
							MisakiInfoBackButtonTouched = false;
							TapClose.Play ();

							Do = false;
							DoDelay = 1.5f;
							StartCoroutine (WaitDo ());
						}


						//Itsuki Info//
						if (hit.collider == ItsukiInfoButton && ItsukiInfoButtonTouched == true)
						{
							MainMenuAC.Play ("ItsukiInfo");
							
							YoshikoInfo.SetActive(false);
							RikuInfo.SetActive(false);
							MisakiInfo.SetActive(false);
							ItsukiInfo.SetActive(true);
							MCamHolder.Play("MainMenuMCamHolderItsukiInfo");
							
							ItsukiInfoButtonTouched = false;
							TapOpen.Play ();

							Do = false;
							DoDelay = 1.5f;
							StartCoroutine (WaitDo ());
						}
						//Itsuki Info Back//
						if (hit.collider == ItsukiInfoBackButton && ItsukiInfoBackButtonTouched == true)
						{
							ItsukiInfoBackShadow.SetActive(false);
							TapClose.Play ();
							MainMenuAC.Play ("ItsukiInfoBack");
							MCamHolder.Play("MainMenuMCamHolderItsukiInfoBack");
							
							ItsukiInfoBackButtonTouched = false;

							Do = false;
							DoDelay = 1.5f;
							StartCoroutine (WaitDo ());
						}
						
						//CarArrowRightButton//
						if (CarArrowRightButtonTouched == true && hit.collider == CarArrowRightButton)
						{
							// Right steps one place along the cars in the order 1, 4, 3, 2. The
							// checks run from the far end back, so a car just shown is not moved
							// again in this release, and at car 2 nothing changes. CarLock is
							// switched off and on so it shows afresh.
							SimpleTap.Play();
							if(AudiR8.activeInHierarchy)
							{
								AudiR8.SetActive(false);
								Lamborghini.SetActive(true);
								if(GameControl.control.LamborghiniCheck=="No")
								{
									CarBuyButton.gameObject.SetActive (true);
									CarLock.SetActive (false);
									CarLock.SetActive (true);
								}
								if(GameControl.control.LamborghiniCheck=="Yes")
								{
									CarBuyButton.gameObject.SetActive (false);
									CarLock.SetActive (false);
								}
							}
							
							
							if(Nissan.activeInHierarchy)
							{
								Nissan.SetActive(false);
								AudiR8.SetActive(true);
								if(GameControl.control.AudiR8Check=="No")
								{
									CarBuyButton.gameObject.SetActive (true);
									NissanPrice.gameObject.SetActive (false);
									CarLock.SetActive (false);
									CarLock.SetActive (true);
								}
								if(GameControl.control.AudiR8Check=="Yes")
								{
									CarBuyButton.gameObject.SetActive (false);
									NissanPrice.gameObject.SetActive (false);
									CarLock.SetActive (false);
								}
							}

							if(Mitsubishi.activeInHierarchy)
							{
								Mitsubishi.SetActive(false);
								Nissan.SetActive(true);
								if(GameControl.control.NissanCheck=="No")
								{
									CarBuyButton.gameObject.SetActive (false);
									NissanPrice.gameObject.SetActive (true);
									CarLock.SetActive (false);
									CarLock.SetActive (true);
								}
								if(GameControl.control.NissanCheck=="Yes")
								{
									CarBuyButton.gameObject.SetActive (false);
									NissanPrice.gameObject.SetActive (false);
									CarLock.SetActive (false);
								}
							}

							CarArrowRightShadow.SetActive(false);
							CarArrowRightButtonTouched = false;
						}
						//CarArrowLeftButton//
						if (CarArrowLeftButtonTouched == true && hit.collider == CarArrowLeftButton)
						{
							// Left steps back along 2, 3, 4, 1, and the checks start next to car 1
							// for the same reason. Car 1 has no price, so its lock and tag are
							// simply hidden.
							SimpleTap.Play();
							if(Nissan.activeInHierarchy)
							{
								Nissan.SetActive(false);
								Mitsubishi.SetActive(true);
								NissanPrice.gameObject.SetActive (false);
								CarLock.SetActive (false);
							}
							if(AudiR8.activeInHierarchy)
							{
								AudiR8.SetActive(false);
								Nissan.SetActive(true);
								if(GameControl.control.NissanCheck=="No")
								{
									NissanPrice.gameObject.SetActive (true);
									CarBuyButton.gameObject.SetActive (false);
									CarLock.SetActive (false);
									CarLock.SetActive (true);
								}
								if(GameControl.control.NissanCheck=="Yes")
								{
									NissanPrice.gameObject.SetActive (false);
									CarBuyButton.gameObject.SetActive (false);
									CarLock.SetActive (false);
								}
							}
							if(Lamborghini.activeInHierarchy)
							{
								Lamborghini.SetActive(false);
								AudiR8.SetActive(true);
								if(GameControl.control.AudiR8Check=="No")
								{
									CarBuyButton.gameObject.SetActive (true);
									CarLock.SetActive (false);
									CarLock.SetActive (true);
								}
								if(GameControl.control.AudiR8Check=="Yes")
								{
									CarBuyButton.gameObject.SetActive (false);
									CarLock.SetActive (false);
								}
							}
							
							CarArrowLeftShadow.SetActive(false);
							CarArrowLeftButtonTouched = false;
						}
						
						//MotorArrowRightButton//
						if (MotorArrowRightButtonTouched == true && hit.collider == MotorArrowRightButton)
						{
							SimpleTap.Play();
							// There are only two motors: right moves Motor 1 to Motor 2 and shows
							// Motor 2's buy button while it is unbought, and from Motor 2 nothing
							// changes.
							if(Motor1.activeInHierarchy)
							{
								Motor1Price.gameObject.SetActive (false);
								if(GameControl.control.Motor2Check=="No")
								{
									MotorBuyButton.gameObject.SetActive (true);
									MotorLock.SetActive (false);
									MotorLock.SetActive (true);
								}
								
								Motor1.SetActive(false);
								Motor2.SetActive(true);
							}
							
							MotorArrowRightShadow.SetActive(false);
							MotorArrowRightButtonTouched = false;
						}


						//MotorArrowLeftButton//
						if (MotorArrowLeftButtonTouched == true && hit.collider == MotorArrowLeftButton)
						{
							// Left moves Motor 2 to Motor 1 and shows Motor 1's coin price and
							// lock while it is unbought.
							SimpleTap.Play();
							if(Motor2.activeInHierarchy)
							{
								MotorBuyButton.gameObject.SetActive (false);
								Motor2.SetActive(false);
								Motor1.SetActive(true);
								if(GameControl.control.Motor1Check=="No")
								{
									MotorBuyButton.gameObject.SetActive (false);
									Motor1Price.gameObject.SetActive (true);
									MotorLock.SetActive (false);
									MotorLock.SetActive (true);
								}
								if(GameControl.control.Motor1Check=="Yes")
								{
									MotorBuyButton.gameObject.SetActive (false);
									Motor1Price.gameObject.SetActive (false);
									MotorLock.SetActive (false);
								}
							}
							
							MotorArrowLeftShadow.SetActive(false);
							MotorArrowLeftButtonTouched = false;
						}
						
						//OpenButton//
						if (OpenButtonTouched == true && hit.collider == OpenButton)
						{
							// Open stops every run of WaitDo begun by name, and Do is left false
							// until Close starts WaitDo again.
							StopCoroutine ("WaitDo");
							MainMenuAC.Play ("MainMenuAchOpen");
							if(Notification.activeInHierarchy)
							{
								Notification.SetActive(false);
							}
							Do = false;
							TapOpen.Play();
							OpenButtonTouched = false;
						}
						//CloseButton//
						if (CloseButtonTouched == true && hit.collider == CloseButton)
						{
							// Clearing AchDrag stops the page drag and starts the slow pull back
							// at the end of Update. OpenSave(true) runs here and not at the
							// claims.
							MainMenuAC.Play ("MainMenuAchClose");
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							TapClose.Play();
							AchDrag = false;
							GameControl.control.OpenSave(true);
							CloseButtonTouched = false;
						}
						
						
						//Quality Settings//
						//Res Low//
						if (hit.collider == ResLowButton && ResLowButtonTouched == true)
						{
							// The resolution choice is only stored and ticked here, and no
							// resolution change is made in this release. Options X later compares
							// it with the snapshot.
							GameControl.control.ResSelected ="Low";
							ResHighTick.SetActive(false);
							ResLowTick.SetActive(true);
							ResNormalTick.SetActive(false);
							
							ResLowButtonTouched = false;
						}
						
						//Res High//
						if (hit.collider == ResHighButton && ResHighButtonTouched == true)
						{
							GameControl.control.ResSelected ="High";
							ResHighTick.SetActive(true);
							ResLowTick.SetActive(false);
							ResNormalTick.SetActive(false);
							
							ResHighButtonTouched = false;
						}
						
						//Res Normal//
						if (hit.collider == ResNormalButton && ResNormalButtonTouched == true)
						{
							GameControl.control.ResSelected ="Normal";
							ResHighTick.SetActive(false);
							ResLowTick.SetActive(false);
							ResNormalTick.SetActive(true);
							
							ResNormalButtonTouched = false;
						}


						//HDR On//
						if (hit.collider == HDROnButton && HDROnButtonTouched == true)
						{
							// HDR takes effect on the menu camera at once as well as being stored;
							// motion blur below does the same through RBS.
							GameControl.control.HDRSelected ="On";
							MCam.hdr = true;
							HDROffTick.SetActive(false);
							HDROnTick.SetActive(true);
							HDROnButtonTouched = false;
						}
						
						//HDR Off//
						if (hit.collider == HDROffButton && HDROffButtonTouched == true)
						{
							GameControl.control.HDRSelected ="Off";
							MCam.hdr = false;
							HDROffTick.SetActive(true);
							HDROnTick.SetActive(false);
							HDROffButtonTouched = false;
						}

						//BR Dark//
						if (hit.collider == BrDarkButton && BrDarkButtonTouched == true)
						{
							// Brightness writes _Brightness on TTexMaterial at once: Dark 0.59,
							// Normal 0.615 and Bright 0.64, in steps of 0.025. CurrentBightness
							// keeps the last value.
							GameControl.control.BrightnessSelected ="Dark";
							CurrentBightness = 0.59f;
							TTexMaterial.SetFloat("_Brightness", CurrentBightness);
							BrBrightTick.SetActive(false);
							BrDarkTick.SetActive(true);
							BrNormalTick.SetActive(false);
							BrDarkButtonTouched = false;
						}
						
						//BR Normal//
						if (hit.collider == BrNormalButton && BrNormalButtonTouched == true)
						{
							GameControl.control.BrightnessSelected ="Normal";
							CurrentBightness = 0.615f;
							TTexMaterial.SetFloat("_Brightness", CurrentBightness);
							BrBrightTick.SetActive(false);
							BrDarkTick.SetActive(false);
							BrNormalTick.SetActive(true);
							BrNormalButtonTouched = false;
						}
						
						//BR Bright//
						if (hit.collider == BrBrightButton && BrBrightButtonTouched == true)
						{
							GameControl.control.BrightnessSelected ="Bright";
							CurrentBightness = 0.64f;
							TTexMaterial.SetFloat("_Brightness", CurrentBightness);
							BrBrightTick.SetActive(true);
							BrDarkTick.SetActive(false);
							BrNormalTick.SetActive(false);
							BrBrightButtonTouched = false;
						}
						
						//MB.ON//
						if (hit.collider == MBOnButton && MBOnButtonTouched == true)
						{
							GameControl.control.MotionBlurSelected ="On";
							RBS.enabled = true;
							MBOffTick.SetActive(false);
							MBOnTick.SetActive(true);
							MBOnButtonTouched = false;
						}
						
						//MB.OFF//
						if (hit.collider == MBOffButton && MBOffButtonTouched == true)
						{
							GameControl.control.MotionBlurSelected ="Off";
							RBS.enabled = false;
							MBOffTick.SetActive(true);
							MBOnTick.SetActive(false);
							MBOffButtonTouched = false;
						}
						
						
						//Lets PLAY//
						//CardXButtonT//
						if (hit.collider == CardXButton && CardXButtonTouched == true)
						{
							// The mode card actions ran on press, so these releases only hide
							// shadows.
							CardXShadow.SetActive(false);
							CardXButtonTouched = false;
						}
						//CardArrowRightButton//
						if (hit.collider == CardArrowRightButton && CardArrowRightButtonTouched == true)
						{
							CardArrowRightShadow.SetActive(false);
							CardArrowRightButtonTouched = false;
						}
						//CardArrowLeftButton//
						if (hit.collider == CardArrowLeftButton && CardArrowLeftButtonTouched == true)
						{
							CardArrowLeftShadow.SetActive(false);
							CardArrowLeftButtonTouched = false;
						}
						//CardRunButton//
						if (hit.collider == CardRunButton && CardRunButtonTouched == true)
						{
							CardRunShadow.SetActive(false);
							CardRunButtonTouched = false;
						}
						//CardRideButton//
						if (hit.collider == CardRideButton && CardRideButtonTouched == true)
						{
							CardRideShadow.SetActive(false);
							CardRideButtonTouched = false;
						}
						
						//CardDriveButton//
						if (hit.collider == CardDriveButton&&CardDriveButtonTouched==true)
						{
							CardDriveShadow.SetActive(false);
							CardDriveButtonTouched=false;
						}
						
						//CarUpgradeButton//
						if (hit.collider == CarUpgradeButton&&CarUpgradeButtonTouched==true)
						{
							CarUpgradeShadow.SetActive(false);
							CarUpgradeButtonTouched=false;
						}
						
						//CarUpgradeXButton//
						if (hit.collider == CarUpgradeXButton&&CarUpgradeXButtonTouched==true)
						{
							CarUpgradeXShadow.SetActive(false);
							CarUpgradeXButtonTouched=false;
						}
						
						//CarPlayButton//
						//Car Play//
						if (hit.collider == CarPlayButton && CarPlayButtonTouched == true)
						{
							// A locked car gets the block sound and a lock flash. An owned one
							// starts Drive mode: only that car's demo object is shown, CarMade is
							// set to its code, WaitDemoCam, WaitGameHandler and CalculateDrivePos
							// run, and Do is left false with no WaitDo.
							CarPlayShadow.SetActive(false);
							
							if(Lamborghini.activeInHierarchy&&GameControl.control.LamborghiniCheck=="No")
							{
								SimpleTapBlock.Play();
								
								CarLock.SetActive (false);
								CarLock.SetActive (true);
								
								CarPlayButtonTouched = true;
							}
							if(AudiR8.activeInHierarchy&&GameControl.control.AudiR8Check=="No")
							{
								SimpleTapBlock.Play();
								
								CarLock.SetActive (false);
								CarLock.SetActive (true);
								
								CarPlayButtonTouched = true;
							}
							if(Nissan.activeInHierarchy&&GameControl.control.NissanCheck=="No")
							{
								SimpleTapBlock.Play();
								
								CarLock.SetActive (false);
								CarLock.SetActive (true);
								
								CarPlayButtonTouched = true;
							}

							if(AudiR8.activeInHierarchy&&GameControl.control.AudiR8Check=="Yes")
							{
								SimpleTap.Play();
								MainMenuAC.Play ("CarPlay");
								MCamHolder.Play("MainMenuMCamHolderCarPlay");
								
								ItsukiCarAC.CrossFade ("salute_00",0.1f);
								
								TCamAnim.Play("TCamCarPlay");
								
								GameControl.control.ModeSelected = "Drive";
								
								DemoAudiR8.SetActive(true);
								DemoMitsubishi.SetActive(false);
								DemoNissan.SetActive(false);
								DemoLamborghini.SetActive(false);
								StartCoroutine ("WaitDemoCam");
								GameControl.control.CarMade = "3";
								StartCoroutine ("WaitGameHandler");
								
								CalculateDrivePos();
								
								Do = false;
							}
							
							if(Lamborghini.activeInHierarchy&&GameControl.control.LamborghiniCheck=="Yes")
							{
								SimpleTap.Play();
								MainMenuAC.Play ("CarPlay");
								MCamHolder.Play("MainMenuMCamHolderCarPlay");

								ItsukiCarAC.CrossFade ("salute_00",0.1f);

								TCamAnim.Play("TCamCarPlay");

								GameControl.control.ModeSelected = "Drive";
								
								DemoAudiR8.SetActive(false);
								DemoNissan.SetActive(false);
								DemoMitsubishi.SetActive(false);
								DemoLamborghini.SetActive(true);
								StartCoroutine ("WaitDemoCam");
								GameControl.control.CarMade = "2";
								StartCoroutine ("WaitGameHandler");

								CalculateDrivePos();
								
								Do = false;
							}
							
							if(Nissan.activeInHierarchy&&GameControl.control.NissanCheck=="Yes")
							{
								SimpleTap.Play();
								MainMenuAC.Play ("CarPlay");
								MCamHolder.Play("MainMenuMCamHolderCarPlay");
								
								ItsukiCarAC.CrossFade ("salute_00",0.1f);
								
								TCamAnim.Play("TCamCarPlay");
								
								GameControl.control.ModeSelected = "Drive";
								
								DemoNissan.SetActive(true);
								DemoAudiR8.SetActive(false);
								DemoMitsubishi.SetActive(false);
								DemoLamborghini.SetActive(false);
								StartCoroutine ("WaitDemoCam");
								GameControl.control.CarMade = "4";
								StartCoroutine ("WaitGameHandler");
								
								CalculateDrivePos();
								
								Do = false;
							}
							
							// Car 1 is picked when none of the other three is in view, without
							// testing its own object.
							if(Lamborghini.activeInHierarchy==false&&AudiR8.activeInHierarchy==false&&Nissan.activeInHierarchy==false)
							{
								SimpleTap.Play();
								MainMenuAC.Play ("CarPlay");
								MCamHolder.Play("MainMenuMCamHolderCarPlay");
								
								ItsukiCarAC.CrossFade ("salute_00",0.1f);
								
								TCamAnim.Play("TCamCarPlay");
								
								GameControl.control.ModeSelected = "Drive";
								
								DemoAudiR8.SetActive(false);
								DemoMitsubishi.SetActive(true);
								DemoLamborghini.SetActive(false);
								DemoNissan.SetActive(false);

								StartCoroutine ("WaitDemoCam");
								GameControl.control.CarMade = "1";
								StartCoroutine ("WaitGameHandler");

								CalculateDrivePos();
								
								Do = false;
							}
							CarPlayButtonTouched = false;

						}
						
						//CarGasButtonT//
						if (hit.collider == CarGasButton && CarGasButtonTouched == true)
						{
							CarGasButtonTouched = false;
						}
						
						//CarPerfButton//
						if (hit.collider == CarPerfButton && CarPerfButtonTouched == true)
						{
							CarPerfButtonTouched = false;
						}
						
						//CarEngineButton//
						if (hit.collider == CarEngineButton && CarEngineButtonTouched == true)
						{
							CarEngineButtonTouched = false;
						}
						
						//CarXButton//
						if (hit.collider == CarXButton&&CarXButtonTouched==true)
						{
							// Leaving the car screen calls OpenSave(true), after any upgrades
							// bought on it.
							CarXShadow.SetActive(false);
							GameControl.control.OpenSave(true);
							CarXButtonTouched=false;
						}


						
						//Upgrades//
						//UpCarGasButton//
						if (hit.collider == UpCarGasButton && UpCarGasButtonTouched == true)
						{
							UpCarGasShadow.SetActive(false);
							UpCarGasButtonTouched = false;
						}
						//UpCarPerfButton//
						if (hit.collider == UpCarPerfButton && UpCarPerfButtonTouched == true)
						{
							UpCarPerfShadow.SetActive(false);
							UpCarPerfButtonTouched = false;
						}
						//UpCarEngineButton//
						if (hit.collider == UpCarEngineButton && UpCarEngineButtonTouched == true)
						{
							UpCarEngineShadow.SetActive(false);
							UpCarEngineButtonTouched = false;
						}
						
						
						//CarUpdateGasButton//
						if (hit.collider == CarUpdateGasButton&&CarUpdateGasButtonTouched==true)
						{
							// Upgrades are bought on release. With too few coins the car
							// not-enough panel opens and Do is cleared; otherwise the current
							// price is taken first and the level string then moves up one step.
							CarUpdateGasShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<CarGasLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsCar");
								
								Do = false;
							}
							if(GameControl.control.TotalCoins>=CarGasLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-CarGasLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								// Levels are the strings "0" to "4", checked from "3" down so a
								// level raised in this release is not raised again. The price set
								// at each step is the cost of the next one: 1024 after reaching
								// "1", then 2048, then 4096. For example, 3000 coins at level "1"
								// pay 1024, leaving 1976, and the level becomes "2" with price
								// 2048.
								if(CarGasLevel=="3")
								{
									CarGasLevel = "4";
									UpgradeFX.Play ();
									// The shield goes 1.15, 1.3, 1.45 and 1.7 over the four
									// levels. The last step also runs CarMotorLevel and
									// CCUnlockerCheck and leaves the price as it was.
									GameControl.control.CarShieldLevel = 1.7f;
									CarMotorLevel();CCUnlockerCheck();

								}
								if(CarGasLevel=="2")
								{
									CarGasLevel = "3";
									CarPriceGas.text="4096";
									CarGasLevelPrice = 4096;
									UpgradeFX.Play ();
									GameControl.control.CarShieldLevel = 1.45f;
									F3CarUpdateGas.SetActive (true);
								}
								if(CarGasLevel=="1")
								{
									CarGasLevel = "2";
									CarPriceGas.text="2048";
									CarGasLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.CarShieldLevel = 1.3f;
									F2CarUpdateGas.SetActive (true);
								}
								if(CarGasLevel=="0")
								{
									CarGasLevel = "1";
									CarPriceGas.text="1024";
									CarGasLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.CarShieldLevel = 1.15f;
									F1CarUpdateGas.SetActive (true);
								}

								// DailyGoalCars is called and the new level is copied back to
								// GameControl after the branch, so the saved level matches the
								// local one.
								GameControl.control.DailyGoalCars();
								GameControl.control.CarGasLevel = CarGasLevel;
							}
							
							CarUpdateGasButtonTouched = false;
						}
						
						//CarUpdatePerfButton//
						if (hit.collider == CarUpdatePerfButton&&CarUpdatePerfButtonTouched==true)
						{
							CarUpdatePerfShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<CarPerfLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsCar");
								
								Do = false;
							}
							
							if(GameControl.control.TotalCoins>=CarPerfLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-CarPerfLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								if(CarPerfLevel=="3")
								{
									CarPerfLevel = "4";
									UpgradeFX.Play ();
									// Perf sets the engine power to 2375, 2450, 2525 and 2600, up
									// 75 per level.
									GameControl.control.CarEnginePower = 2600f;
									CarMotorLevel();CCUnlockerCheck();

								}
								if(CarPerfLevel=="2")
								{
									CarPerfLevel = "3";
									CarPricePerf.text="4096";
									CarPerfLevelPrice = 4096;
									// Only the step to "3" sets CarEngineThirdFLDone and runs
									// CCUnlockerCheck before the final level.
									CarEngineThirdFLDone= true;
									CCUnlockerCheck();
									UpgradeFX.Play ();
									GameControl.control.CarEnginePower = 2525f;
									F3CarUpdatePerf.SetActive (true);
								}
								if(CarPerfLevel=="1")
								{
									CarPerfLevel = "2";
									CarPricePerf.text="2048";
									CarPerfLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.CarEnginePower = 2450f;
									F2CarUpdatePerf.SetActive (true);
								}
								if(CarPerfLevel=="0")
								{
									CarPerfLevel = "1";
									CarPricePerf.text="1024";
									CarPerfLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.CarEnginePower = 2375f;
									F1CarUpdatePerf.SetActive (true);
								}

								GameControl.control.DailyGoalCars();
								GameControl.control.CarPerfLevel = CarPerfLevel;
							}
							
							CarUpdatePerfButtonTouched = false;
						}
						
						//CarUpdateEngineButton//
						if (hit.collider == CarUpdateEngineButton&&CarUpdateEngineButtonTouched==true)
						{
							CarUpdateEngineShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<CarEngineLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsCar");
								
								Do = false;
							}
							
							if(GameControl.control.TotalCoins>=CarEngineLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-CarEngineLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								if(CarEngineLevel=="3")
								{
									CarEngineLevel = "4";
									UpgradeFX.Play ();
									CarMotorLevel();
									// NPL grows by 0.0004375 per level: 0.0004375, 0.000875,
									// 0.0013125, then 0.00175, which is 4 × 0.0004375.
									GameControl.control.CarNPL = 0.00175f;
									CCUnlockerCheck();
								}
								if(CarEngineLevel=="2")
								{
									CarEngineLevel = "3";
									CarPriceEngine.text="4096";
									CarEngineLevelPrice = 4096;
									UpgradeFX.Play ();
									GameControl.control.CarNPL = 0.0013125f;
									F3CarUpdateEngine.SetActive (true);
								}
								if(CarEngineLevel=="1")
								{
									CarEngineLevel = "2";
									CarPriceEngine.text="2048";
									CarEngineLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.CarNPL = 0.000875f;
									F2CarUpdateEngine.SetActive (true);
								}
								if(CarEngineLevel=="0")
								{
									CarEngineLevel = "1";
									CarPriceEngine.text="1024";
									CarEngineLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.CarNPL = 0.0004375f;
									F1CarUpdateEngine.SetActive (true);
								}

								GameControl.control.DailyGoalCars();
								GameControl.control.CarEngineLevel = CarEngineLevel;
							}
							
							CarUpdateEngineButtonTouched = false;
						}



						//NissanButButton//
						if (hit.collider == NissanButButton&&NissanButButtonTouched==true)
						{
							// Car 4 costs 8740 coins. If coins are short, the block sound plays
							// and WaitDo gets DoDelay 0.5. If there are enough, the coins are
							// taken, its check string becomes "Yes", the price and lock are hidden
							// and the car's animator plays nod_01.
							if(GameControl.control.TotalCoins<8740)
							{
								SimpleTapBlock.Play();
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
							}
							if(GameControl.control.TotalCoins>=8740)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-8740;
								GameControl.control.NissanCheck="Yes";
								NissanPrice.gameObject.SetActive (false);
								CarLock.SetActive (false);
								
								ItsukiCarAC.Play ("nod_01");

								// IAPMessages is switched off and on to re-enable it, one success
								// object is shown, and WaitDeactiveIAP is restarted by name.
								IAPMessages.SetActive(false);
								IAPMessages.SetActive(true);
								IAPSuccessLamborghini.SetActive(true);
								IAPSuccessAudiR8.SetActive(false);
								IAPSuccessMotor.SetActive(false);
								IAPSuccess680Coins.SetActive(false);
								IAPSuccess8Gems.SetActive(false);
								IAPSuccess12Gems.SetActive(false);
								IAPSuccessValuePack.SetActive(false);
								StopCoroutine("WaitDeactiveIAP");
								StartCoroutine("WaitDeactiveIAP");
								// TouchEnded here releases every other press as well, before this
								// block clears its own flag.
								TouchEnded();
								
								PrefTotalCoin.text=GameControl.control.TotalCoins.ToString();
								
								// DailyGoalUnlockCar, OpenSave(true) and CCUnlockerCheck run after
								// the ownership string is set.
								GameControl.control.DailyGoalUnlockCar();
								GameControl.control.OpenSave(true);
								CCUnlockerCheck();
							}
							NissanButButtonTouched =false;
						}

						//Motor 1 Button//
						if (hit.collider == Motor1Button&&Motor1ButtonTouched==true)
						{
							// Motor 1 costs 4500 coins. The steps match car 4's, with a tap sound,
							// the motor's own success object and DailyGoalUnlockMotor.
							if(GameControl.control.TotalCoins<4500)
							{
								SimpleTapBlock.Play();
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
							}
							if(GameControl.control.TotalCoins>=4500)
							{
								SimpleTap.Play();
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-4500;
								GameControl.control.Motor1Check = "Yes";
								Motor1Price.gameObject.SetActive (false);
								MotorLock.SetActive (false);
								MisakiMotorAC.Play ("Selected");

								IAPMessages.SetActive(false);
								IAPMessages.SetActive(true);
								IAPSuccessLamborghini.SetActive(false);
								IAPSuccessAudiR8.SetActive(false);
								IAPSuccessMotor.SetActive(true);
								IAPSuccess680Coins.SetActive(false);
								IAPSuccess8Gems.SetActive(false);
								IAPSuccess12Gems.SetActive(false);
								IAPSuccessValuePack.SetActive(false);
								StopCoroutine("WaitDeactiveIAP");
								StartCoroutine("WaitDeactiveIAP");
								TouchEnded();
								
								PrefTotalCoin.text=GameControl.control.TotalCoins.ToString();
								
								GameControl.control.DailyGoalUnlockMotor();
								GameControl.control.OpenSave(true);
								CCUnlockerCheck();
							}
							Motor1ButtonTouched =false;
						}
						
						
						//MotorUpgradeButton//
						if (hit.collider == MotorUpgradeButton&&MotorUpgradeButtonTouched==true)
						{
							MotorUpgradeShadow.SetActive(false);
							MotorUpgradeButtonTouched=false;
						}
						
						//MotorUpgradeXButton//
						if (hit.collider == MotorUpgradeXButton&&MotorUpgradeXButtonTouched==true)
						{
							MotorUpgradeXShadow.SetActive(false);
							MotorUpgradeXButtonTouched=false;
						}
						
						
						//MotorPlayButton//
						//Motor Play//
						if (hit.collider == MotorPlayButton && MotorPlayButtonTouched == true)
						{
							// A locked motor gets the block sound and a lock flash. An owned one
							// starts Ride mode with MotorMade "2" for Motor 2 or "1" for Motor 1,
							// shows that motor's demo object and leaves Do false.
							MotorPlayShadow.SetActive(false);
							
							if(Motor2.activeInHierarchy&&GameControl.control.Motor2Check=="No")
							{
								SimpleTapBlock.Play();
								
								MotorLock.SetActive (false);
								MotorLock.SetActive (true);
							}
							if(Motor1.activeInHierarchy&&GameControl.control.Motor1Check=="No")
							{
								SimpleTapBlock.Play();
								
								MotorLock.SetActive (false);
								MotorLock.SetActive (true);
								
							}
							
							if(Motor2.activeInHierarchy&&GameControl.control.Motor2Check=="Yes")
							{
								SimpleTap.Play();
								MainMenuAC.Play ("MotorPlay");
								MCamHolder.Play("MainMenuMCamHolderMotorPlay");
								
								StartCoroutine ("WaitMisakiMotor");
								MisakiMotorAC.CrossFade ("winpose",0.1f);
								
								TCamAnim.Play("TCamCarPlay");
								
								GameControl.control.ModeSelected = "Ride";
								
								DemoMotor.SetActive(false);
								DemoMotorPaid.SetActive(true);
								
								StartCoroutine ("WaitDemoCam");
								GameControl.control.MotorMade = "2";
								StartCoroutine ("WaitGameHandler");
								
								CalculateDrivePos();
								
								Do = false;
							}
							
							// Motor 1's branch also requires Motor 2 to be hidden.
							if(Motor2.activeInHierarchy==false&&Motor1.activeInHierarchy&&GameControl.control.Motor1Check=="Yes")
							{
								SimpleTap.Play();
								MainMenuAC.Play ("MotorPlay");
								MCamHolder.Play("MainMenuMCamHolderMotorPlay");
								
								StartCoroutine ("WaitMisakiMotor");
								MisakiMotorAC.CrossFade ("winpose",0.1f);
								
								TCamAnim.Play("TCamCarPlay");
								
								GameControl.control.ModeSelected = "Ride";
								
								DemoMotor.SetActive(true);
								DemoMotorPaid.SetActive(false);
								
								StartCoroutine ("WaitDemoCam");
								GameControl.control.MotorMade = "1";
								StartCoroutine ("WaitGameHandler");
								
								CalculateDrivePos();
								
								Do = false;
							}
							MotorPlayButtonTouched = false;
						}
						
						//MotorXButton//
						if (hit.collider == MotorXButton&&MotorXButtonTouched==true)
						{
							// Leaving the motor screen calls OpenSave(true).
							MotorXShadow.SetActive(false);
							GameControl.control.OpenSave(true);
							MotorXButtonTouched=false;
						}
						
						//MotorGasButtonT//
						if (hit.collider == MotorGasButton && MotorGasButtonTouched == true)
						{
							MotorGasButtonTouched = false;
						}
						
						//MotorPerfButton//
						if (hit.collider == MotorPerfButton && MotorPerfButtonTouched == true)
						{
							MotorPerfButtonTouched = false;
						}
						
						//MotorEngineButton//
						if (hit.collider == MotorEngineButton && MotorEngineButtonTouched == true)
						{
							MotorEngineButtonTouched = false;
						}
						
						
						//UpMotorGasButton//
						if (hit.collider == UpMotorGasButton && UpMotorGasButtonTouched == true)
						{
							UpMotorGasShadow.SetActive(false);
							UpMotorGasButtonTouched = false;
						}
						//UpMotorPerfButton//
						if (hit.collider == UpMotorPerfButton && UpMotorPerfButtonTouched == true)
						{
							UpMotorPerfShadow.SetActive(false);
							UpMotorPerfButtonTouched = false;
						}
						//UpMotorEngineButton//
						if (hit.collider == UpMotorEngineButton && UpMotorEngineButtonTouched == true)
						{
							UpMotorEngineShadow.SetActive(false);
							UpMotorEngineButtonTouched = false;
						}
						
						
						//MotorUpdateGasButton//
						if (hit.collider == MotorUpdateGasButton&&MotorUpdateGasButtonTouched==true)
						{
							// The motor upgrades follow the car ladder with the same prices and
							// values, but they call DailyGoalMotor and open the motor not-enough
							// panel.
							MotorUpdateGasShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<MotorGasLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMotor");
								
								Do = false;
							}
							if(GameControl.control.TotalCoins>=MotorGasLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-MotorGasLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								if(MotorGasLevel=="3")
								{
									MotorGasLevel = "4";
									UpgradeFX.Play ();
									GameControl.control.MotorShieldLevel = 1.7f;
									CarMotorLevel();
									CCUnlockerCheck();
								}
								if(MotorGasLevel=="2")
								{
									MotorGasLevel = "3";
									MotorPriceGas.text="4096";
									MotorGasLevelPrice = 4096;
									UpgradeFX.Play ();
									GameControl.control.MotorShieldLevel = 1.45f;
									F3MotorUpdateGas.SetActive (true);
								}
								if(MotorGasLevel=="1")
								{
									MotorGasLevel = "2";
									MotorPriceGas.text="2048";
									MotorGasLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.MotorShieldLevel = 1.3f;
									F2MotorUpdateGas.SetActive (true);
								}
								if(MotorGasLevel=="0")
								{
									MotorGasLevel = "1";
									MotorPriceGas.text="1024";
									MotorGasLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.MotorShieldLevel = 1.15f;
									F1MotorUpdateGas.SetActive (true);
								}

								GameControl.control.DailyGoalMotor();
								GameControl.control.MotorGasLevel = MotorGasLevel;
							}
							
							MotorUpdateGasButtonTouched = false;
						}
						
						//MotorUpdatePerfButton//
						if (hit.collider == MotorUpdatePerfButton&&MotorUpdatePerfButtonTouched==true)
						{
							MotorUpdatePerfShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<MotorPerfLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMotor");
								
								Do = false;
							}
							
							if(GameControl.control.TotalCoins>=MotorPerfLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-MotorPerfLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								if(MotorPerfLevel=="3")
								{
									MotorPerfLevel = "4";
									UpgradeFX.Play ();
									GameControl.control.MotorEnginePower = 2600f;
									CarMotorLevel();
									CCUnlockerCheck();
								}
								if(MotorPerfLevel=="2")
								{
									MotorPerfLevel = "3";
									MotorPricePerf.text="4096";
									MotorPerfLevelPrice = 4096;
									UpgradeFX.Play ();
									GameControl.control.MotorEnginePower = 2525f;
									F3MotorUpdatePerf.SetActive (true);
								}
								if(MotorPerfLevel=="1")
								{
									MotorPerfLevel = "2";
									MotorPricePerf.text="2048";
									MotorPerfLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.MotorEnginePower = 2450f;
									F2MotorUpdatePerf.SetActive (true);
								}
								if(MotorPerfLevel=="0")
								{
									MotorPerfLevel = "1";
									MotorPricePerf.text="1024";
									MotorPerfLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.MotorEnginePower = 2375f;
									F1MotorUpdatePerf.SetActive (true);
								}

								GameControl.control.DailyGoalMotor();
								GameControl.control.MotorPerfLevel = MotorPerfLevel;
							}
							
							MotorUpdatePerfButtonTouched = false;
						}
						
						//MotorUpdateEngineButton//
						if (hit.collider == MotorUpdateEngineButton&&MotorUpdateEngineButtonTouched==true)
						{
							MotorUpdateEngineShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<MotorEngineLevelPrice)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMotor");
								
								Do = false;
							}
							
							if(GameControl.control.TotalCoins>=MotorEngineLevelPrice)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-MotorEngineLevelPrice;
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								
								if(MotorEngineLevel=="3")
								{
									MotorEngineLevel = "4";
									UpgradeFX.Play ();
									GameControl.control.MotorNPL = 0.00175f;
									CarMotorLevel();
									CCUnlockerCheck();
								}
								if(MotorEngineLevel=="2")
								{
									MotorEngineLevel = "3";
									MotorPriceEngine.text="4096";
									MotorEngineLevelPrice = 4096;
									UpgradeFX.Play ();
									GameControl.control.MotorNPL = 0.0013125f;
									F3MotorUpdateEngine.SetActive (true);
								}
								if(MotorEngineLevel=="1")
								{
									MotorEngineLevel = "2";
									MotorPriceEngine.text="2048";
									MotorEngineLevelPrice = 2048;
									UpgradeFX.Play ();
									GameControl.control.MotorNPL = 0.000875f;
									F2MotorUpdateEngine.SetActive (true);
								}
								if(MotorEngineLevel=="0")
								{
									MotorEngineLevel = "1";
									MotorPriceEngine.text="1024";
									MotorEngineLevelPrice = 1024;
									UpgradeFX.Play ();
									GameControl.control.MotorNPL = 0.0004375f;
									F1MotorUpdateEngine.SetActive (true);
								}

								GameControl.control.DailyGoalMotor();
								GameControl.control.MotorEngineLevel = MotorEngineLevel;
							}
							
							MotorUpdateEngineButtonTouched = false;
						}
						
						
						
						//Store//
						//StoreButton//
						if (StoreButtonTouched == true && hit.collider == StoreButton)
						{
							StoreShadow.SetActive(false);
							
							StoreButtonTouched = false;
						}
						
						//Store Ad Button//
						if (StoreAdButtonTouched == true && hit.collider == StoreAdButton)
						{
							// The rewarded ad is requested on release.
							StoreAdShadow.SetActive(false);
							ShowRewardedAd();
							StoreAdButtonTouched = false;
						}
						
						//StoreXButton//
						if (StoreXButtonTouched == true && hit.collider == StoreXButton)
						{
							// WaitStoreBack starts in the method form, WaitDo gets DoDelay 1, and
							// turning StoreDrag off lets the page drift back to its top. The main
							// labels are refreshed here because the store's own purchases update
							// only the store counters, and then OpenSave(true) runs.
							StoreXShadow.SetActive(false);
							
							StartCoroutine(WaitStoreBack());
							
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							StoreDrag=false;
							PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
							PrefTotalGem.text = GameControl.control.TotalGems.ToString();
							GameControl.control.OpenSave(true);
							
							StoreXButtonTouched = false;
						}
						
						//Credits B//
						if (CButtonTouched == true && hit.collider == CButton)
						{
							CButtonShadow.SetActive(false);
							
							CButtonTouched = false;
						}
						//Credits X//
						if (CXButtonTouched == true && hit.collider == CXButton)
						{
							CXButtonShadow.SetActive(false);
							
							StartCoroutine(WaitCBack());
							
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							CDrag=false;
							CXButtonTouched = false;
						}
						
						//StoreEBButton//
						if (StoreEBButtonTouched == true && hit.collider == StoreEBButton)
						{
							// Energy boost: 120 coins buy 3. If coins are short, the not-enough
							// panel opens, StoreBlocked is set and StoreDrag is turned off until
							// Buy or Cancel on that panel.
							StoreEBShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<120)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoins");
								StoreBlocked=true;
								StoreDrag=false;
							}
							
							// For example, 200 coins and 5 boosts become 80 coins and 8 boosts.
							if(GameControl.control.TotalCoins>=120)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-120;
								GameControl.control.EBCounter=GameControl.control.EBCounter+3;
								CoinCounter.text = GameControl.control.TotalCoins.ToString();
								EBCounter.text=GameControl.control.EBCounter.ToString();
								
								GameControl.control.DailyGoalShop();
							}
							
							StoreEBButtonTouched = false;
						}
						//StoreBatteryButton
						if (StoreBatteryButtonTouched == true && hit.collider == StoreBatteryButton)
						{
							// Battery: 180 coins add 2 to DroneCounter, and the not-enough path
							// matches the energy boost's.
							StoreBatteryShadow.SetActive(false);
							if(GameControl.control.TotalCoins<180)
							{
								MainMenuAC.Play ("MainMenuNotEnoughCoins");
								StoreBlocked=true;
								StoreDrag=false;
							}
							
							if(GameControl.control.TotalCoins>=180)
							{
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-180;
								GameControl.control.DroneCounter=GameControl.control.DroneCounter+2;
								CoinCounter.text = GameControl.control.TotalCoins.ToString();
								
								GameControl.control.DailyGoalShop();
							}
							
							StoreBatteryButtonTouched = false;
						}
						//StoreVPButton//
						if (StoreVPButtonTouched == true && hit.collider == StoreVPButton)
						{
							StoreVPShadow.SetActive(false);
							Buy_VALUE_PACK();
							StoreVPButtonTouched = false;
						}
						
						//StoreCoinsButton//
						if (StoreCoinsButtonTouched == true && hit.collider == StoreCoinsButton)
						{
							// The coins item trades 4 gems for 380 coins, and short of gems it
							// opens the gems not-enough panel. For example, 10 gems and 100 coins
							// become 6 gems and 480 coins.
							StoreCoinsShadow.SetActive(false);
							
							if(GameControl.control.TotalGems<4)
							{
								MainMenuAC.Play ("MainMenuNotEnoughGems");
								StoreBlocked=true;
								StoreDrag=false;
							}
							
							if(GameControl.control.TotalGems>=4)
							{
								GameControl.control.TotalGems = GameControl.control.TotalGems-4;
								GameControl.control.TotalCoins = GameControl.control.TotalCoins+380;
								GemCounter.text = GameControl.control.TotalGems.ToString();
								CoinCounter.text = GameControl.control.TotalCoins.ToString();
								
								GameControl.control.DailyGoalShop();
							}
							
							StoreCoinsButtonTouched = false;
						}
						
						//Gems//
						if (StoreGemsButtonTouched == true && hit.collider == StoreGemsButton)
						{
							StoreGemsShadow.SetActive(false);
							
							Buy_12_GEMS();
							
							StoreGemsButtonTouched = false;
						}
						
						//Coins Money Pannelt//
						if (BuyCoinsMoneyButtonTouched == true && hit.collider == BuyCoinsMoneyButton)
						{
							// The money panel buttons acted on press, so their releases only hide
							// shadows.
							BuyCoinsMoneyShadow.SetActive(false);
							
							BuyCoinsMoneyButtonTouched = false;
						}
						//Coins Money Pannelt Cancle//
						if (CancelCoinsMoneyButtonTouched == true && hit.collider == CancelCoinsMoneyButton)
						{
							CancelCoinsMoneyShadow.SetActive(false);
							
							CancelCoinsMoneyButtonTouched = false;
						}
						//Gems Money Pannelt//
						if (BuyGemsMoneyButtonTouched == true && hit.collider == BuyGemsMoneyButton)
						{
							BuyGemsMoneyShadow.SetActive(false);

							
							BuyGemsMoneyButtonTouched = false;
						}
						//Gems Money Pannelt Cancle//
						if (CancelGemsMoneyButtonTouched == true && hit.collider == CancelGemsMoneyButton)
						{
							CancelGemsMoneyShadow.SetActive(false);
							
							CancelGemsMoneyButtonTouched = false;
						}
						
						
						//MoreGamesButton//
						if (MoreGamesButtonTouched == true && hit.collider == MoreGamesButton)
						{
							MoreGamesShadow.SetActive(false);
							
							MoreGamesButtonTouched = false;
						}
						//MoreGamesXButton//
						if (MoreGamesXButtonTouched == true && hit.collider == MoreGamesXButton)
						{
							// More Games X closes on release and turns MGDrag off so the page
							// drifts back.
							MoreGamesXShadow.SetActive(false);
							
							
							MainMenuAC.Play ("MainMenuMoreGamesBack");
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							MGDrag=false;
							MoreGamesXButtonTouched = false;
						}
						
						//MG Arrow Right Button//
						if (MGArrowRightButtonTouched == true && hit.collider == MGArrowRightButton)
						{
							// There are six slides. Right steps one forward, checked from slide 5
							// down to 1 so a slide just shown is not stepped again, and from slide
							// 6 nothing changes.
							MGArrowRightShadow.SetActive(false);

							if(RalnerixSC5.activeInHierarchy)
							{
								RalnerixSC5.SetActive(false);
								RalnerixSC6.SetActive(true);
							}
							if(RalnerixSC4.activeInHierarchy)
							{
								RalnerixSC4.SetActive(false);
								RalnerixSC5.SetActive(true);
							}
							if(RalnerixSC3.activeInHierarchy)
							{
								RalnerixSC3.SetActive(false);
								RalnerixSC4.SetActive(true);
							}
							if(RalnerixSC2.activeInHierarchy)
							{
								RalnerixSC2.SetActive(false);
								RalnerixSC3.SetActive(true);
							}
							if(RalnerixSC1.activeInHierarchy)
							{
								RalnerixSC1.SetActive(false);
								RalnerixSC2.SetActive(true);
							}
							
							MGArrowRightButtonTouched = false;
						}
						//MG Arrow Left Button//
						if (MGArrowLeftButtonTouched == true && hit.collider == MGArrowLeftButton)
						{
							// Left steps back, checked from slide 2 up to 6 for the same reason,
							// and slide 1 is the end.
							MGArrowLeftShadow.SetActive(false);

							if(RalnerixSC2.activeInHierarchy)
							{
								RalnerixSC2.SetActive(false);
								RalnerixSC1.SetActive(true);
							}
							if(RalnerixSC3.activeInHierarchy)
							{
								RalnerixSC3.SetActive(false);
								RalnerixSC2.SetActive(true);
							}
							if(RalnerixSC4.activeInHierarchy)
							{
								RalnerixSC4.SetActive(false);
								RalnerixSC3.SetActive(true);
							}
							if(RalnerixSC5.activeInHierarchy)
							{
								RalnerixSC5.SetActive(false);
								RalnerixSC4.SetActive(true);
							}
							if(RalnerixSC6.activeInHierarchy)
							{
								RalnerixSC6.SetActive(false);
								RalnerixSC5.SetActive(true);
							}
							MGArrowLeftButtonTouched = false;
						}
						
						
						//Ralnerix Button//
						if (RalnerixGoogleButtonTouched == true && hit.collider == RalnerixGoogleButton)
						{
							RalnerixGoogleShadow.SetActive(false);
							OpenURL();

							RalnerixGoogleButtonTouched = false;
						}



						//Character Selecting//
						//CC Arrow Left Button//
						if (hit.collider == CCArrowLeftButton&&CCArrowLeftButtonTouched==true)
						{
							CCArrowLeftShadow.SetActive(false);
							CCArrowLeftButtonTouched = false;
						}
						//CC Arrow Right Button//
						if (hit.collider == CCArrowRightButton&&CCArrowRightButtonTouched==true)
						{
							CCArrowRightShadow.SetActive(false);
							CCArrowRightButtonTouched = false;
						}
						//CC Select Button//
						if (hit.collider == CCSelectButton&&CCSelectButtonTouched==true)
						{
							CCSelectShadow.SetActive(false);
							CCSelectButtonTouched = false;
						}
						//CC X//
						if (hit.collider == CCXButton&&CCXButtonTouched==true)
						{
							CCXShadow.SetActive(false);
							
							CCXButtonTouched = false;
						}
						
						//CCC Arrow Left Button//
						if (hit.collider == CCCArrowLeftButton&&CCCArrowLeftButtonTouched==true)
						{
							CCCArrowLeftShadow.SetActive(false);
							CCCArrowLeftButtonTouched = false;
						}
						//CCC Arrow Right Button//
						if (hit.collider == CCCArrowRightButton&&CCCArrowRightButtonTouched==true)
						{
							CCCArrowRightShadow.SetActive(false);
							CCCArrowRightButtonTouched = false;
						}
						//CCC Select Button//
						if (hit.collider == CCCSelectButton&&CCCSelectButtonTouched==true)
						{
							// The outfit is chosen on release and starts Run mode with
							// CharacterMade "1" for Default, "2" School, "3" HeadPhone, "4" Hat,
							// "5" Riku and "6" Riku1. RukiSelected is true only for the two Riku
							// outfits. A locked outfit flashes LockIcon and starts nothing, and
							// once a run starts Do is left false with no WaitDo.
							CCCSelectShadow.SetActive(false);
							SimpleTap.Play();
							
							if(YoshikoHolder.activeInHierarchy)
							{
								if(YoshikoDefault.gameObject.activeInHierarchy)
								{
									SimpleTap.Play();
									YoshikoDefault.Play ("WIN00");
									MainMenuAC.Play ("MainMenuCCChosen");
									MCamHolder.Play("MainMenuMCamHolderCCCCPos");
									
									TCamAnim.Play("TCamRunPlay");
									GameControl.control.ModeSelected = "Run";
									StartCoroutine ("WaitRunItro");
									
									GameControl.control.CharacterMade = "1";
									
									RukiSelected = false;
									
									StartCoroutine ("WaitGameHandlerRun");
									
									CalculateDrivePos();
									
									Do = false;
								}
								if(YoshikoSchool.gameObject.activeInHierarchy)
								{
									if(YoshikoSchoolUnlocked==false)
									{
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
									}
									if(YoshikoSchoolUnlocked==true)
									{
										SimpleTap.Play();
										YoshikoSchool.Play ("WIN00");
										MainMenuAC.Play ("MainMenuCCChosen");
										MCamHolder.Play("MainMenuMCamHolderCCCCPos");
										
										TCamAnim.Play("TCamRunPlay");
										GameControl.control.ModeSelected = "Run";
										StartCoroutine ("WaitRunItro");
										
										GameControl.control.CharacterMade = "2";
										
										RukiSelected = false;
										
										StartCoroutine ("WaitGameHandlerRun");
										
										CalculateDrivePos();
										
										Do = false;
									}
								}
								if(YoshikoHat.gameObject.activeInHierarchy)
								{
									if(YoshikoHatUnlocked==false)
									{
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
									}
									if(YoshikoHatUnlocked==true)
									{
										SimpleTap.Play();
										YoshikoHat.Play ("WIN00");
										MainMenuAC.Play ("MainMenuCCChosen");
										MCamHolder.Play("MainMenuMCamHolderCCCCPos");
										
										TCamAnim.Play("TCamRunPlay");
										GameControl.control.ModeSelected = "Run";
										StartCoroutine ("WaitRunItro");
										
										GameControl.control.CharacterMade = "4";
										
										RukiSelected = false;
										
										StartCoroutine ("WaitGameHandlerRun");
										
										CalculateDrivePos();
										
										Do = false;
									}
								}
								if(YoshikoHeadPhone.gameObject.activeInHierarchy)
								{
									if(YoshikoHeadPhoneUnlocked==false)
									{
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
									}
									if(YoshikoHeadPhoneUnlocked==true)
									{
										SimpleTap.Play();
										YoshikoHeadPhone.Play ("WIN00");
										MainMenuAC.Play ("MainMenuCCChosen");
										MCamHolder.Play("MainMenuMCamHolderCCCCPos");
										
										TCamAnim.Play("TCamRunPlay");
										GameControl.control.ModeSelected = "Run";
										StartCoroutine ("WaitRunItro");
										
										GameControl.control.CharacterMade = "3";
										
										RukiSelected = false;
										
										StartCoroutine ("WaitGameHandlerRun");
										
										CalculateDrivePos();
										
										Do = false;
									}
								}
							}
							
							
							if(MisakiHolder.activeInHierarchy)
							{
								if(Riku.gameObject.activeInHierarchy)
								{
									SimpleTap.Play();
									Riku.Play ("Selected");
									MainMenuAC.Play ("MainMenuCCChosen");
									MCamHolder.Play("MainMenuMCamHolderCCCCPos");
									
									TCamAnim.Play("TCamRunPlay");
									GameControl.control.ModeSelected = "Run";
									StartCoroutine ("WaitRunItro");
									
									GameControl.control.CharacterMade = "5";
									
									RukiSelected = true;
									
									StartCoroutine ("WaitGameHandlerRun");
									
									CalculateDrivePos();
									
									Do = false;
								}
								if(Riku1.gameObject.activeInHierarchy && GameControl.control.Riku1Unlocked=="No")
								{
									LockIcon.SetActive(false);
									LockIcon.SetActive(true);
								}
								if(Riku1.gameObject.activeInHierarchy && GameControl.control.Riku1Unlocked=="Yes")
								{
									SimpleTap.Play();
									Riku1.Play ("Selected");
									MainMenuAC.Play ("MainMenuCCChosen");
									MCamHolder.Play("MainMenuMCamHolderCCCCPos");
									
									TCamAnim.Play("TCamRunPlay");
									GameControl.control.ModeSelected = "Run";
									StartCoroutine ("WaitRunItro");
									
									GameControl.control.CharacterMade = "6";
									
									RukiSelected = true;
									
									StartCoroutine ("WaitGameHandlerRun");
									
									CalculateDrivePos();
									
									Do = false;
									
								}
							}
							
							
							// Itsuki's branches play his salute and the menu and camera clips, but
							// they set no mode or CharacterMade and leave Do as it is.
							if(ItsukiHolder.activeInHierarchy)
							{
								if(ItsukiRed.gameObject.activeInHierarchy)
								{
									if(ItsukiRedUnlocked==false)
									{
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
									}
									if(ItsukiRedUnlocked==true)
									{
										ItsukiRed.Play ("salute_00");
										MainMenuAC.Play ("MainMenuCCChosen");
										MCamHolder.Play("MainMenuMCamHolderCCCCPos");
									}
								}
								if(ItsukiBlue.gameObject.activeInHierarchy)
								{
									ItsukiBlue.Play ("salute_00");
									MainMenuAC.Play ("MainMenuCCChosen");
									MCamHolder.Play("MainMenuMCamHolderCCCCPos");
								}
								if(ItsukiWhite.gameObject.activeInHierarchy)
								{
									if(ItsukiWhiteUnlocked==false)
									{
										LockIcon.SetActive(false);
										LockIcon.SetActive(true);
									}
									if(ItsukiWhiteUnlocked==true)
									{
										ItsukiWhite.Play ("salute_00");
										MainMenuAC.Play ("MainMenuCCChosen");
										MCamHolder.Play("MainMenuMCamHolderCCCCPos");
									}
								}
							}
							
							CCCSelectButtonTouched = false;
						}
						//CCC X//
						if (hit.collider == CCCXButton&&CCCXButtonTouched==true)
						{
							CCCXShadow.SetActive(false);
							
							CCCXButtonTouched = false;
						}
						
						
						//Yoshiko Gift Button//
						if (YoshikoGiftButtonTouched == true && hit.collider == YoshikoGiftButton)
						{
							YoshikoGiftShadow.SetActive(false);
							
							YoshikoGiftButtonTouched = false;
						}
						//Yoshiko 1 Price Button//
						if (YoshikoPrice1ButtonTouched == true && hit.collider == YoshikoPrice1Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							// Outfit prices: HeadPhone 2700, Hat 4500, Misaki 1 4500,
							// Skirt 4300, Itsuki White 2300, Itsuki Red 4100. When coins are
							// short, the not-enough panel is shown with Do cleared.
							if(GameControl.control.TotalCoins<2700)
							{
								// With too few coins, Do is cleared with no WaitDo, so the menu
								// waits on the not-enough panel, whose buttons do not test Do.
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=2700)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-2700;
								// Both the local bool, which CC Select and the outfit screen read,
								// and GameControl's string are set.
								YoshikoHeadPhoneUnlocked = true;
								GameControl.control.YHeadPhoneUnlocked = "Yes";
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								// CPriceHolder plays its unlock clip and the outfit its win pose,
								// and then DailyGoalCostum, OpenSave(true) and CCUnlockerCheck
								// run.
								CPriceHolder.Play("PriceHolderUnlock");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								YoshikoHeadPhone.Play ("WIN00 0");
								GameControl.control.DailyGoalCostum();
								GameControl.control.OpenSave(true);
								CCUnlockerCheck();
							}
							
							YoshikoPrice1ButtonTouched = false;
						}
						//Yoshiko 2 Price Button//
						if (YoshikoPrice2ButtonTouched == true && hit.collider == YoshikoPrice2Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<4500)
							{
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=4500)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-4500;
								YoshikoHatUnlocked = true;
								GameControl.control.YHatUnlocked = "Yes";
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								CPriceHolder.Play("PriceHolderUnlock");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								YoshikoHat.Play ("WIN00 0");
								GameControl.control.DailyGoalCostum();
								GameControl.control.OpenSave(true);
								CCUnlockerCheck();
							}
							
							YoshikoPrice2ButtonTouched = false;
						}
						//Misaki 1 Price Button//
						if (MisakiPrice1ButtonTouched == true && hit.collider == MisakiPrice1Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<4500)
							{
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=4500)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-4500;
								MisakiShortUnlocked = true;
								// Misaki price 1 buys Riku1 and sets Riku1Unlocked, the string
								// that CCC X and CCC Select test.
								GameControl.control.Riku1Unlocked = "Yes";
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								CPriceHolder.Play("PriceHolderUnlock");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								Riku1.Play ("Costums");
								GameControl.control.DailyGoalCostum();
								GameControl.control.OpenSave(true);
								CCUnlockerCheck();
							}
							
							MisakiPrice1ButtonTouched = false;
						}
						//Misaki 2 Price Button//
						if (MisakiPrice2ButtonTouched == true && hit.collider == MisakiPrice2Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<4300)
							{
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=4300)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-4300;
								MisakiSkirtUnlocked = true;
								// Misaki price 2 and both Itsuki prices set their flags but call
								// neither DailyGoalCostum nor OpenSave.
								GameControl.control.MSkirtUnlocked = "Yes";
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								CPriceHolder.Play("PriceHolderUnlock");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								MisakiSkirt.Play ("winpose 0");
								CCUnlockerCheck();
							}
							
							MisakiPrice2ButtonTouched = false;
						}
						//Itsuki 1 Price Button//
						if (ItsukiPrice1ButtonTouched == true && hit.collider == ItsukiPrice1Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<2300)
							{
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=2300)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-2300;
								ItsukiWhiteUnlocked = true;
								GameControl.control.IWhiteUnlocked = "Yes";
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								CPriceHolder.Play("PriceHolderUnlock");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								ItsukiWhite.Play ("salute_00 0");
								CCUnlockerCheck();
							}
							
							ItsukiPrice1ButtonTouched = false;
						}
						//Itsuki 2 Price Button//
						if (ItsukiPrice2ButtonTouched == true && hit.collider == ItsukiPrice2Button)
						{
							YoshikoGiftShadow.SetActive(false);
							
							if(GameControl.control.TotalCoins<4100)
							{
								Do = false;
								MainMenuAC.Play ("MainMenuNotEnoughCoinsMain");
							}
							if(GameControl.control.TotalCoins>=4100)
							{
								Do = false;
								DoDelay = 0.5f;
								StartCoroutine ("WaitDo");
								GameControl.control.TotalCoins = GameControl.control.TotalCoins-4100;
								ItsukiRedUnlocked = true;
								GameControl.control.IRedUnlocked = "Yes";
								CPriceHolder.Play("PriceHolderUnlock");
								AdsMessages.SetActive(false);
								AdsMessages.SetActive(true);
								FailedMessage.SetActive(false);
								SuccessMessage.SetActive(false);
								SuccessMessage1.SetActive(false);
								SuccessClaimed.SetActive(false);
								SuccessUnlock.SetActive(true);
								StopCoroutine("WaitDeactive");
								StartCoroutine("WaitDeactive");
								PrefTotalCoin.text = GameControl.control.TotalCoins.ToString();
								ItsukiRed.Play ("salute_00 0");
								CCUnlockerCheck();
							}
							
							ItsukiPrice2ButtonTouched = false;
						}


						//Store Not Enough Accept//
						if (hit.collider == NGAcceptButton&&NGAcceptButtonTouched==true)
						{
							// The not-enough panel buttons acted on press, so their releases only
							// hide shadows.
							NGAcceptShadow.SetActive(false);
							NGAcceptButtonTouched = false;
						}
						//Store Not Enough Cancle//
						if (hit.collider == NGCancelButton&&NGCancelButtonTouched==true)
						{
							NGCancelShadow.SetActive(false);
							NGCancelButtonTouched = false;
						}

						
						//Car Store Not Enough Accept//
						if (hit.collider == CarAcceptStoreButton&&CarAcceptStoreButtonTouched==true)
						{
							CarAcceptStoreShadow.SetActive(false);
							CarAcceptStoreButtonTouched = false;
						}
						//Car Store Not Enough Cancle//
						if (hit.collider == CarCancelStoreButton&&CarCancelStoreButtonTouched==true)
						{
							CarCancelStoreShadow.SetActive(false);
							CarCancelStoreButtonTouched = false;
						}

						
						//Motor Store Not Enough Accept//
						if (hit.collider == MotorAcceptStoreButton&&MotorAcceptStoreButtonTouched==true)
						{
							MotorAcceptStoreShadow.SetActive(false);
							MotorAcceptStoreButtonTouched = false;
						}
						//Motor Store Not Enough Cancle//
						if (hit.collider == MotorCancelStoreButton&&MotorCancelStoreButtonTouched==true)
						{
							MotorCancelStoreShadow.SetActive(false);
							MotorCancelStoreButtonTouched = false;
						}
					}
				}
			}
		}


		//Store Drag//
		if (StoreDrag == true)
		{

			
			// The drag runs only with exactly one finger down. Returning from Update here also
			// skips the more-games, credits and achievements blocks and this block's own
			// snap-back, so while StoreDrag is on and no finger is down, the store page is not
			// pulled back.
			if (Input.touchCount != 1)
			{
				
				draggingStore = false;
				return;
				
			}
			
			Touch touchStore = Input.touches[0];
			
			Vector3 posLStore = touchStore.position;

			// A drag starts only on a touch that begins on StorePage while the store is not
			// blocked. StoreBlocked is then set, so the store buttons ignore touches during the
			// drag.
			if (touchStore.phase == TouchPhase.Began&&StoreBlocked==false)
			{
				
				RaycastHit hitStore;
				Ray ray = Cam.ScreenPointToRay(posLStore);
				if (Physics.Raycast(ray, out hitStore) && hitStore.collider == StorePage){
					
					
					StoreBlocked = true;
					
					toDragStore = hitStore.transform;
					// distStore is the z gap between the page and the camera, and it is passed as
					// the depth to ScreenToWorldPoint.
					distStore = hitStore.transform.position.z - Cam.transform.position.z;
					Vector3 vStore = new Vector3(toDragStore.transform.position.x,posLStore.y, distStore);
					vStore = Cam.ScreenToWorldPoint(vStore);
					// offsetStore keeps the gap between the page and the finger's world point, so
					// the page does not jump to the finger when the drag starts. The x fed in is
					// the page's own x on every frame, so the drag follows the touch's screen y.
					offsetStore = toDragStore.position - vStore;
					
					draggingStore = true;
				}
				
			}
			// TouchEnded runs after the button releases above, so a release acts before its flag
			// is cleared. StoreBlocked lifts only if the finger ends on StorePage; ending
			// elsewhere leaves the store blocked until a later touch ends there or a panel's
			// Cancel clears it.
			if (touchStore.phase == TouchPhase.Ended)
			{
				TouchEnded();
				RaycastHit hitStore;
				Ray ray = Cam.ScreenPointToRay(posLStore);
				if (Physics.Raycast(ray, out hitStore) && hitStore.collider == StorePage){
					StoreBlocked=false;
				}
			}
			
			
			if (draggingStore && touchStore.phase == TouchPhase.Moved)
			{

				
				// The page moves only while it is strictly inside the bounds. Once it passes one,
				// the touch-up test below ends the drag and the snap-back takes over.
				if(toDragStore.transform.position.y < UpperBoundStore.position.y)
				{
					if(toDragStore.transform.position.y > LowerBoundStore.position.y)
					{
						Vector3 vStore = new Vector3(toDragStore.transform.position.x,posLStore.y, distStore);
						vStore = Cam.ScreenToWorldPoint(vStore);
						toDragStore.position = vStore + offsetStore;
					}
				}
			}
			//Touch Up
			if (touchStore.phase == TouchPhase.Ended || touchStore.phase == TouchPhase.Canceled || ScrollMenuStore.position.y > UpperBoundStore.position.y || ScrollMenuStore.position.y < LowerBoundStore.position.y)
			{
				if (draggingStore)
				{
					draggingStore = false;
				}
			}

			if(ScrollMenuStore.position.y > UpperBoundStore.position.y)
			{
				// Vector3.Lerp clamps t at 1, and t here is Time.unscaledTime × 0.2: at 2 s after
				// startup t is 0.4, and from 5 s on the page jumps to the target in one frame.
				// Above the upper bound the target is DefaultLowerBoundStore's y, and below the
				// lower bound it is DefaultUpperBoundStore's y.
				ScrollMenuStore.position = Vector3.Lerp(ScrollMenuStore.position, new Vector3(ScrollMenuStore.position.x,DefaultLowerBoundStore.position.y,ScrollMenuStore.position.z),Time.unscaledTime*0.2f);
			}
			if(ScrollMenuStore.position.y < LowerBoundStore.position.y)
			{

				ScrollMenuStore.position = Vector3.Lerp(ScrollMenuStore.position, new Vector3(ScrollMenuStore.position.x,DefaultUpperBoundStore.position.y,ScrollMenuStore.position.z),Time.unscaledTime*0.2f);
			}

		}
		if (StoreDrag == false)
		{
			// Whenever StoreDrag is off, which is while the store is closed or a not-enough panel
			// is up, the page is pulled toward DefaultUpperBoundStore's y. Here t = unscaledTime ×
			// 0.01 reaches 1 after 100 s, and from then on the reset is immediate.
			ScrollMenuStore.position = Vector3.Lerp(ScrollMenuStore.position, new Vector3(ScrollMenuStore.position.x,DefaultUpperBoundStore.position.y,ScrollMenuStore.position.z),Time.unscaledTime*0.01f);
		}



		
		//More Games Drag//
		if (MGDrag == true)
		{

			
			// The more-games drag repeats the store drag, and its return also skips the credits
			// and achievements blocks.
			if (Input.touchCount != 1)
			{
				
				draggingMG = false;
				return;
				
			}
			
			Touch touchMG = Input.touches[0];
			
			Vector3 posLMG = touchMG.position;
			if (touchMG.phase == TouchPhase.Began)
			{
				
				RaycastHit hitMG;
				Ray ray = Cam.ScreenPointToRay(posLMG);
				if (Physics.Raycast(ray, out hitMG) && hitMG.collider == MGPage){
					
					
					// The more-games drag sets the same StoreBlocked that the slide arrows, the
					// link button and More Games X test.
					StoreBlocked = true;
					
					toDragMG = hitMG.transform;
					distMG = hitMG.transform.position.z - Cam.transform.position.z;
					Vector3 vMG = new Vector3(toDragMG.transform.position.x,posLMG.y, distMG);
					vMG = Cam.ScreenToWorldPoint(vMG);
					offsetMG = toDragMG.position - vMG;
					
					draggingMG = true;
				}
				
			}
			// As in the store, StoreBlocked lifts only when the touch ends on MGPage.
			if (touchMG.phase == TouchPhase.Ended)
			{
				TouchEnded();
				RaycastHit hitMG;
				Ray ray = Cam.ScreenPointToRay(posLMG);
				if (Physics.Raycast(ray, out hitMG) && hitMG.collider == MGPage){
					StoreBlocked=false;
				}
			}
			
			
			if (draggingMG && touchMG.phase == TouchPhase.Moved)
			{

				
				if(toDragMG.transform.position.y < UpperBoundMG.position.y)
				{
					if(toDragMG.transform.position.y > LowerBoundMG.position.y)
					{
						
						Vector3 vMG = new Vector3(toDragMG.transform.position.x,posLMG.y, distMG);
						vMG = Cam.ScreenToWorldPoint(vMG);
						toDragMG.position = vMG + offsetMG;
					}
				}
			}
			//Touch Up
			if (touchMG.phase == TouchPhase.Ended || touchMG.phase == TouchPhase.Canceled || ScrollMenuMG.position.y > UpperBoundMG.position.y || ScrollMenuMG.position.y < LowerBoundMG.position.y)
			{
				if (draggingMG)
				{
					draggingMG = false;
				}
			}
			
			// This uses the same clamped lerp as the store: the target is DefaultLowerBoundMG's y
			// above the page's bounds and DefaultUpperBoundMG's y below them.
			if(ScrollMenuMG.position.y > UpperBoundMG.position.y)
			{
				ScrollMenuMG.position = Vector3.Lerp(ScrollMenuMG.position, new Vector3(ScrollMenuMG.position.x,DefaultLowerBoundMG.position.y,ScrollMenuMG.position.z),Time.unscaledTime*0.2f);
			}
			if(ScrollMenuMG.position.y < LowerBoundMG.position.y)
			{

				ScrollMenuMG.position = Vector3.Lerp(ScrollMenuMG.position, new Vector3(ScrollMenuMG.position.x,DefaultUpperBoundMG.position.y,ScrollMenuMG.position.z),Time.unscaledTime*0.2f);
			}

			
		}
		if (MGDrag == false)
		{
			ScrollMenuMG.position = Vector3.Lerp(ScrollMenuMG.position, new Vector3(ScrollMenuMG.position.x,DefaultUpperBoundMG.position.y,ScrollMenuMG.position.z),Time.unscaledTime*0.01f);
		}

		//Credits Drag//
		if (CDrag == true)
		{
			
			
			// The credits drag follows the same steps but never touches StoreBlocked, and its
			// return skips the achievements block.
			if (Input.touchCount != 1)
			{
				
				draggingC = false;
				return;
				
			}
			
			Touch touchC = Input.touches[0];
			
			Vector3 posLC = touchC.position;
			if (touchC.phase == TouchPhase.Began)
			{
				
				RaycastHit hitC;
				Ray ray = Cam.ScreenPointToRay(posLC);
				if (Physics.Raycast(ray, out hitC) && hitC.collider == CPage)
				{
					
					toDragC = hitC.transform;
					distC = hitC.transform.position.z - Cam.transform.position.z;
					Vector3 vC = new Vector3(toDragC.transform.position.x,posLC.y, distC);
					vC = Cam.ScreenToWorldPoint(vC);
					offsetC = toDragC.position - vC;
					
					draggingC = true;
				}
				
			}
			if (touchC.phase == TouchPhase.Ended)
			{
				TouchEnded();
				RaycastHit hitC;
				Ray ray = Cam.ScreenPointToRay(posLC);
				if (Physics.Raycast(ray, out hitC) && hitC.collider == CPage)
				{
					
				}
			}
			
			
			if (draggingC && touchC.phase == TouchPhase.Moved)
			{
				
				
				if(toDragC.transform.position.y < UpperBoundC.position.y)
				{
					if(toDragC.transform.position.y > LowerBoundC.position.y)
					{
						
						Vector3 vC = new Vector3(toDragC.transform.position.x,posLC.y, distC);
						vC = Cam.ScreenToWorldPoint(vC);
						toDragC.position = vC + offsetC;
					}
				}
			}
			//Touch Up
			if (touchC.phase == TouchPhase.Ended || touchC.phase == TouchPhase.Canceled || ScrollMenuC.position.y > UpperBoundC.position.y || ScrollMenuC.position.y < LowerBoundC.position.y)
			{
				if (draggingC)
				{
					draggingC = false;
				}
			}
			
			if(ScrollMenuC.position.y > UpperBoundC.position.y)
			{
				ScrollMenuC.position = Vector3.Lerp(ScrollMenuC.position, new Vector3(ScrollMenuC.position.x,DefaultLowerBoundC.position.y,ScrollMenuC.position.z),Time.unscaledTime*0.2f);
			}
			if(ScrollMenuC.position.y < LowerBoundC.position.y)
			{
				
				ScrollMenuC.position = Vector3.Lerp(ScrollMenuC.position, new Vector3(ScrollMenuC.position.x,DefaultUpperBoundC.position.y,ScrollMenuC.position.z),Time.unscaledTime*0.2f);
			}
			
			
		}
		if (CDrag == false)
		{
			ScrollMenuC.position = Vector3.Lerp(ScrollMenuC.position, new Vector3(ScrollMenuC.position.x,DefaultUpperBoundC.position.y,ScrollMenuC.position.z),Time.unscaledTime*0.01f);
		}



		//Achiementens Drag//
		if (AchDrag == true)
		{
			
			
			// The achievements drag follows the same steps as the credits drag, and Close clears
			// AchDrag.
			if (Input.touchCount != 1)
			{
				
				draggingAch = false;
				return;
				
			}
			
			Touch touchAch = Input.touches[0];
			
			Vector3 posLAch = touchAch.position;
			if (touchAch.phase == TouchPhase.Began)
			{
				
				RaycastHit hitAch;
				Ray ray = Cam.ScreenPointToRay(posLAch);
				if (Physics.Raycast(ray, out hitAch) && hitAch.collider == AchPage)
				{
					
					toDragAch = hitAch.transform;
					distAch = hitAch.transform.position.z - Cam.transform.position.z;
					Vector3 vAch = new Vector3(toDragAch.transform.position.x,posLAch.y, distAch);
					vAch = Cam.ScreenToWorldPoint(vAch);
					offsetAch = toDragAch.position - vAch;
					
					draggingAch = true;
				}
				
			}
			if (touchAch.phase == TouchPhase.Ended)
			{
				TouchEnded();
				RaycastHit hitAch;
				Ray ray = Cam.ScreenPointToRay(posLAch);
				if (Physics.Raycast(ray, out hitAch) && hitAch.collider == AchPage)
				{
					
				}
			}
			
			
			if (draggingAch && touchAch.phase == TouchPhase.Moved)
			{

				
				if(toDragAch.transform.position.y < UpperBoundAch.position.y)
				{
					if(toDragAch.transform.position.y > LowerBoundAch.position.y)
					{
						
						Vector3 vAch = new Vector3(toDragAch.transform.position.x,posLAch.y, distAch);
						vAch = Cam.ScreenToWorldPoint(vAch);
						toDragAch.position = vAch + offsetAch;
					}
				}
			}
			//Touch Up
			if (touchAch.phase == TouchPhase.Ended || touchAch.phase == TouchPhase.Canceled || ScrollMenuAch.position.y > UpperBoundAch.position.y || ScrollMenuAch.position.y < LowerBoundAch.position.y)
			{
				if (draggingAch)
				{
					draggingAch = false;
				}
			}
			
			if(ScrollMenuAch.position.y > UpperBoundAch.position.y)
			{
				ScrollMenuAch.position = Vector3.Lerp(ScrollMenuAch.position, new Vector3(ScrollMenuAch.position.x,DefaultLowerBoundAch.position.y,ScrollMenuAch.position.z),Time.unscaledTime*0.2f);
			}
			if(ScrollMenuAch.position.y < LowerBoundAch.position.y)
			{
				
				ScrollMenuAch.position = Vector3.Lerp(ScrollMenuAch.position, new Vector3(ScrollMenuAch.position.x,DefaultUpperBoundAch.position.y,ScrollMenuAch.position.z),Time.unscaledTime*0.2f);
			}
			
			
		}
		if (AchDrag == false)
		{
			// The idle pull goes toward DefaultUpperBoundAch's y, and t reaches 1 after 100 s of
			// unscaled time.
			ScrollMenuAch.position = Vector3.Lerp(ScrollMenuAch.position, new Vector3(ScrollMenuAch.position.x,DefaultUpperBoundAch.position.y,ScrollMenuAch.position.z),Time.unscaledTime*0.01f);
		}
	}

	/// <summary>
	/// Releases every pressed button: its Touched flag is cleared and its shadow hidden. It runs when a
	/// touch hits no collider, when a touch on a scrolling page ends and after a purchase. Tap to start
	/// and the achievement claims are left alone, so each of them still acts only once.
	/// </summary>
	void TouchEnded()
	{
		// Lets Play and Options acted on press, so clearing them here only lifts the shadow.
		if (LetsPlayButtonTouched)
		{
			LetsPlayShadow.SetActive(false);
			LetsPlayButtonTouched = false;
		}
		if (OptionsButtonTouched)
		{
			OptionsShadow.SetActive(false);
			OptionsButtonTouched = false;
		}
		if (OptionsXButtonTouched)
		{
			OptionsXShadow.SetActive(false);
			OptionsXButtonTouched = false;
		}
		if (RestartOptCancelButtonTouched)
		{
			RestartOptCancelButtonShadow.SetActive(false);
			RestartOptCancelButtonTouched = false;
		}
		if (RestartOptAcceptButtonTouched)
		{
			RestartOptAcceptButtonShadow.SetActive(false);
			RestartOptAcceptButtonTouched = false;
		}
		// Leaderboard, Open and Close have no shadow, so only their flags clear, and a release
		// that then misses them does nothing.
		if (LeaderBoardButtonTouched)
		{
			LeaderBoardButtonTouched = false;
		}
		if (OpenButtonTouched)
		{
			OpenButtonTouched = false;
		}
		if (CloseButtonTouched)
		{
			CloseButtonTouched = false;
		}
		if (CButtonTouched)
		{
			CButtonShadow.SetActive(false);
			CButtonTouched = false;
		}
		if (CXButtonTouched)
		{
			CXButtonShadow.SetActive(false);
			CXButtonTouched = false;
		}
		// The option and tab buttons have no shadow either.
		if (ResLowButtonTouched)
		{
			ResLowButtonTouched = false;
		}
		if (ResNormalButtonTouched)
		{
			ResNormalButtonTouched = false;
		}
		if (ResHighButtonTouched)
		{
			ResHighButtonTouched = false;
		}
		if (HDROnButtonTouched)
		{
			HDROnButtonTouched = false;
		}
		if (HDROffButtonTouched)
		{
			HDROffButtonTouched = false;
		}
		if (BrDarkButtonTouched)
		{
			BrDarkButtonTouched = false;
		}
		if (BrNormalButtonTouched)
		{
			BrNormalButtonTouched = false;
		}
		if (BrBrightButtonTouched)
		{
			BrBrightButtonTouched = false;
		}
		if (MBOnButtonTouched)
		{
			MBOnButtonTouched = false;
		}
		if (MBOffButtonTouched)
		{
			MBOffButtonTouched = false;
		}
		if (MoreGamesButtonTouched)
		{
			MoreGamesShadow.SetActive(false);
			MoreGamesButtonTouched = false;
		}
		if (MoreGamesXButtonTouched)
		{
			MoreGamesXShadow.SetActive(false);
			MoreGamesXButtonTouched = false;
		}
		if (MGArrowRightButtonTouched)
		{
			MGArrowRightShadow.SetActive(false);
			MGArrowRightButtonTouched = false;
		}
		if (MGArrowLeftButtonTouched)
		{
			MGArrowLeftShadow.SetActive(false);
			MGArrowLeftButtonTouched = false;
		}
		if (RalnerixGoogleButtonTouched)
		{
			RalnerixGoogleShadow.SetActive(false);
			RalnerixGoogleButtonTouched = false;
		}
		if (StoreButtonTouched)
		{
			StoreShadow.SetActive(false);
			StoreButtonTouched = false;
		}
		if (StoreXButtonTouched)
		{
			StoreXShadow.SetActive(false);
			StoreXButtonTouched = false;
		}
		if (StoreAdButtonTouched)
		{
			StoreAdShadow.SetActive(false);
			StoreAdButtonTouched = false;
		}
		if (StoreEBButtonTouched)
		{
			StoreEBShadow.SetActive(false);
			StoreEBButtonTouched = false;
		}
		if (StoreBatteryButtonTouched)
		{
			StoreBatteryShadow.SetActive(false);
			StoreBatteryButtonTouched = false;
		}
		if (StoreCoinsButtonTouched)
		{
			StoreCoinsShadow.SetActive(false);
			StoreCoinsButtonTouched = false;
		}
		if (StoreVPButtonTouched)
		{
			StoreVPShadow.SetActive(false);
			StoreVPButtonTouched = false;
		}
		if (StoreGemsButtonTouched)
		{
			StoreGemsShadow.SetActive(false);
			StoreGemsButtonTouched = false;
		}
		if (BuyCoinsMoneyButtonTouched)
		{
			BuyCoinsMoneyShadow.SetActive(false);
			BuyCoinsMoneyButtonTouched = false;
		}
		if (CancelCoinsMoneyButtonTouched)
		{
			CancelCoinsMoneyShadow.SetActive(false);
			CancelCoinsMoneyButtonTouched = false;
		}
		if (BuyGemsMoneyButtonTouched)
		{
			BuyGemsMoneyShadow.SetActive(false);
			BuyGemsMoneyButtonTouched = false;
		}
		if (CancelGemsMoneyButtonTouched)
		{
			CancelGemsMoneyShadow.SetActive(false);
			CancelGemsMoneyButtonTouched = false;
		}
		if (NGAcceptButtonTouched)
		{
			NGAcceptShadow.SetActive(false);
			NGAcceptButtonTouched = false;
		}
		if (NGCancelButtonTouched)
		{
			NGCancelShadow.SetActive(false);
			NGCancelButtonTouched = false;
		}
		if (CarAcceptStoreButtonTouched)
		{
			CarAcceptStoreShadow.SetActive(false);
			CarAcceptStoreButtonTouched = false;
		}
		if (CarCancelStoreButtonTouched)
		{
			CarCancelStoreShadow.SetActive(false);
			CarCancelStoreButtonTouched = false;
		}
		if (MotorAcceptStoreButtonTouched)
		{
			MotorAcceptStoreShadow.SetActive(false);
			MotorAcceptStoreButtonTouched = false;
		}
		if (MotorCancelStoreButtonTouched)
		{
			MotorCancelStoreShadow.SetActive(false);
			MotorCancelStoreButtonTouched = false;
		}
		// Card Run, Ride and Drive acted on press, so the screen they opened stays open.
		if (CardRunButtonTouched)
		{
			CardRunShadow.SetActive(false);
			CardRunButtonTouched = false;
		}
		if (CardRideButtonTouched)
		{
			CardRideShadow.SetActive(false);
			CardRideButtonTouched = false;
		}
		if (CardDriveButtonTouched)
		{
			CardDriveShadow.SetActive(false);
			CardDriveButtonTouched = false;
		}
		if (CardArrowRightButtonTouched)
		{
			CardArrowRightShadow.SetActive(false);
			CardArrowRightButtonTouched = false;
		}
		if (CardArrowLeftButtonTouched)
		{
			CardArrowLeftShadow.SetActive(false);
			CardArrowLeftButtonTouched = false;
		}
		if (CardXButtonTouched)
		{
			CardXShadow.SetActive(false);
			CardXButtonTouched = false;
		}
		if (CarUpgradeButtonTouched)
		{
			CarUpgradeShadow.SetActive(false);
			CarUpgradeButtonTouched = false;
		}
		if (CarUpgradeXButtonTouched)
		{
			CarUpgradeXShadow.SetActive(false);
			CarUpgradeXButtonTouched = false;
		}
		if (CarPlayButtonTouched)
		{
			CarPlayShadow.SetActive(false);
			CarPlayButtonTouched = false;
		}
		if (CarXButtonTouched)
		{
			CarXShadow.SetActive(false);
			CarXButtonTouched = false;
		}
		if (CarArrowRightButtonTouched)
		{
			CarArrowRightShadow.SetActive(false);
			CarArrowRightButtonTouched = false;
		}
		if (CarArrowLeftButtonTouched)
		{
			CarArrowLeftShadow.SetActive(false);
			CarArrowLeftButtonTouched = false;
		}
		if (CarBuyButtonTouched)
		{
			CarBuyButtonShadow.SetActive(false);
			CarBuyButtonTouched = false;
		}
		if (NissanButButtonTouched)
		{
			NissanButButtonTouched = false;
		}
		if (CarGasButtonTouched)
		{
			CarGasButtonTouched = false;
		}
		if (CarPerfButtonTouched)
		{
			CarPerfButtonTouched = false;
		}
		if (CarEngineButtonTouched)
		{
			CarEngineButtonTouched = false;
		}
		if (UpCarGasButtonTouched)
		{
			UpCarGasShadow.SetActive(false);
			UpCarGasButtonTouched = false;
		}
		if (UpCarPerfButtonTouched)
		{
			UpCarPerfShadow.SetActive(false);
			UpCarPerfButtonTouched = false;
		}
		if (UpCarEngineButtonTouched)
		{
			UpCarEngineShadow.SetActive(false);
			UpCarEngineButtonTouched = false;
		}
		if (CarUpdateGasButtonTouched)
		{
			CarUpdateGasShadow.SetActive(false);
			CarUpdateGasButtonTouched = false;
		}
		if (CarUpdatePerfButtonTouched)
		{
			CarUpdatePerfShadow.SetActive(false);
			CarUpdatePerfButtonTouched = false;
		}
		if (CarUpdateEngineButtonTouched)
		{
			CarUpdateEngineShadow.SetActive(false);
			CarUpdateEngineButtonTouched = false;
		}
		if (MotorUpgradeButtonTouched)
		{
			MotorUpgradeShadow.SetActive(false);
			MotorUpgradeButtonTouched = false;
		}
		if (MotorUpgradeXButtonTouched)
		{
			MotorUpgradeXShadow.SetActive(false);
			MotorUpgradeXButtonTouched = false;
		}
		if (MotorPlayButtonTouched)
		{
			MotorPlayShadow.SetActive(false);
			MotorPlayButtonTouched = false;
		}
		if (MotorXButtonTouched)
		{
			MotorXShadow.SetActive(false);
			MotorXButtonTouched = false;
		}
		if (MotorArrowRightButtonTouched)
		{
			MotorArrowRightShadow.SetActive(false);
			MotorArrowRightButtonTouched = false;
		}
		if (MotorArrowLeftButtonTouched)
		{
			MotorArrowLeftShadow.SetActive(false);
			MotorArrowLeftButtonTouched = false;
		}
		if (MotorBuyButtonTouched)
		{
			MotorBuyButtonShadow.SetActive(false);
			MotorBuyButtonTouched = false;
		}
		if (Motor1ButtonTouched)
		{
			Motor1ButtonTouched = false;
		}
		if (MotorGasButtonTouched)
		{
			MotorGasButtonTouched = false;
		}
		if (MotorPerfButtonTouched)
		{
			MotorPerfButtonTouched = false;
		}
		if (MotorEngineButtonTouched)
		{
			MotorEngineButtonTouched = false;
		}
		if (UpMotorGasButtonTouched)
		{
			UpMotorGasShadow.SetActive(false);
			UpMotorGasButtonTouched = false;
		}
		if (UpMotorPerfButtonTouched)
		{
			UpMotorPerfShadow.SetActive(false);
			UpMotorPerfButtonTouched = false;
		}
		if (UpMotorEngineButtonTouched)
		{
			UpMotorEngineShadow.SetActive(false);
			UpMotorEngineButtonTouched = false;
		}
		if (MotorUpdateGasButtonTouched)
		{
			MotorUpdateGasShadow.SetActive(false);
			MotorUpdateGasButtonTouched = false;
		}
		if (MotorUpdatePerfButtonTouched)
		{
			MotorUpdatePerfShadow.SetActive(false);
			MotorUpdatePerfButtonTouched = false;
		}
		if (MotorUpdateEngineButtonTouched)
		{
			MotorUpdateEngineShadow.SetActive(false);
			MotorUpdateEngineButtonTouched = false;
		}
		if (YoshikoInfoButtonTouched)
		{
			YoshikoInfoButtonTouched = false;
		}
		if (MisakiInfoButtonTouched)
		{
			MisakiInfoButtonTouched = false;
		}
		if (ItsukiInfoButtonTouched)
		{
			ItsukiInfoButtonTouched = false;
		}
		if (YoshikoInfoBackButtonTouched)
		{
			YoshikoInfoBackShadow.SetActive(false);
			YoshikoInfoBackButtonTouched = false;
		}
		if (MisakiInfoBackButtonTouched)
		{
			MisakiInfoBackShadow.SetActive(false);
			MisakiInfoBackButtonTouched = false;
		}
		if (ItsukiInfoBackButtonTouched)
		{
			ItsukiInfoBackShadow.SetActive(false);
			ItsukiInfoBackButtonTouched = false;
		}
		if (CCArrowRightButtonTouched)
		{
			CCArrowRightShadow.SetActive(false);
			CCArrowRightButtonTouched = false;
		}
		if (CCArrowLeftButtonTouched)
		{
			CCArrowLeftShadow.SetActive(false);
			CCArrowLeftButtonTouched = false;
		}
		if (CCSelectButtonTouched)
		{
			CCSelectShadow.SetActive(false);
			CCSelectButtonTouched = false;
		}
		if (CCXButtonTouched)
		{
			CCXShadow.SetActive(false);
			CCXButtonTouched = false;
		}
		if (CCCArrowRightButtonTouched)
		{
			CCCArrowRightShadow.SetActive(false);
			CCCArrowRightButtonTouched = false;
		}
		if (CCCArrowLeftButtonTouched)
		{
			CCCArrowLeftShadow.SetActive(false);
			CCCArrowLeftButtonTouched = false;
		}
		if (CCCSelectButtonTouched)
		{
			CCCSelectShadow.SetActive(false);
			CCCSelectButtonTouched = false;
		}
		if (CCCXButtonTouched)
		{
			CCCXShadow.SetActive(false);
			CCCXButtonTouched = false;
		}
		if (YoshikoGiftButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			YoshikoGiftButtonTouched = false;
		}
		// All six price tags share YoshikoGiftShadow, so each of them clears the same object.
		if (YoshikoPrice1ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			YoshikoPrice1ButtonTouched = false;
		}
		if (YoshikoPrice2ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			YoshikoPrice2ButtonTouched = false;
		}
		if (MisakiPrice1ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			MisakiPrice1ButtonTouched = false;
		}
		if (MisakiPrice2ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			MisakiPrice2ButtonTouched = false;
		}
		if (ItsukiPrice1ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			ItsukiPrice1ButtonTouched = false;
		}
		if (ItsukiPrice2ButtonTouched)
		{
			YoshikoGiftShadow.SetActive(false);
			ItsukiPrice2ButtonTouched = false;
		}
	}

	/// <summary>
	/// Refreshes the store's coin, gem and energy-boost counters from the saved totals.
	/// </summary>
	void Calculate()
	{
		// These are the store's own labels. The main menu's PrefTotalCoin and PrefTotalGem are
		// separate, and Store X refreshes them.
		CoinCounter.text = GameControl.control.TotalCoins.ToString();
		GemCounter.text = GameControl.control.TotalGems.ToString();
		EBCounter.text = GameControl.control.EBCounter.ToString();
	}

	/// <summary>
	/// Steps the mode cards by one: right goes Run, Ride, Drive and left goes back. One card is shown
	/// at a time and the holder plays the clip of the card it moves to. At either end nothing changes.
	/// </summary>
	void Cards()
	{
		// The card arrow presses set CardsRight or CardsLeft just before the call.
		if (CardsRight)
		{
			// Ride is checked before Run, so the card just shown is not stepped again in this call.
			if (Ride.activeInHierarchy)
			{
				Ride.SetActive(false);
				Drive.SetActive(true);
				CardHodler.Play ("CardHodlerDrive");
			}
			if (Run.activeInHierarchy)
			{
				Run.SetActive(false);
				Ride.SetActive(true);
				CardHodler.Play ("CardHodlerRide");
			}
			// The flag is cleared after use, so a later call moves nothing unless an arrow sets it
			// again.
			CardsRight = false;
		}
		if (CardsLeft)
		{
			// For the same reason, left checks Ride before Drive.
			if (Ride.activeInHierarchy)
			{
				Ride.SetActive(false);
				Run.SetActive(true);
				CardHodler.Play ("CardHodlerRun");
			}
			if (Drive.activeInHierarchy)
			{
				Drive.SetActive(false);
				Ride.SetActive(true);
				CardHodler.Play ("CardHodlerRide");
			}
			CardsLeft = false;
		}
	}

	/// <summary>
	/// Switches the runner on the character screen. The runners are Yoshiko and Riku, who stands in
	/// MisakiHolder: right goes from Yoshiko to Riku only and left from Riku to Yoshiko only. Itsuki
	/// is left out, because the outfit screen has no way back for him (CCC X handles Yoshiko and
	/// Riku only). The character shown greets as on the Run card.
	/// </summary>
	void CharacterSelection()
	{
		// The CC arrow presses set CCRight and CCLeft just before the call, and they are cleared
		// here.
		if (CCRight)
		{
			if (YoshikoHolder.activeInHierarchy)
			{
				YoshikoHolder.SetActive(false);
				MisakiHolder.SetActive(true);
				if(Riku.gameObject.activeInHierarchy)
					Riku.Play ("Hi");
				if(Riku1.gameObject.activeInHierarchy)
					Riku1.Play ("Hi");
			}
			CCRight = false;
		}
		if (CCLeft)
		{
			if (MisakiHolder.activeInHierarchy)
			{
				MisakiHolder.SetActive(false);
				YoshikoHolder.SetActive(true);
				if(YoshikoDefault.gameObject.activeInHierarchy)
					YoshikoDefault.Play ("WAIT03");
				if(YoshikoSchool.gameObject.activeInHierarchy)
					YoshikoSchool.Play ("WAIT03");
				if(YoshikoHat.gameObject.activeInHierarchy)
					YoshikoHat.Play ("WAIT03");
				if(YoshikoHeadPhone.gameObject.activeInHierarchy)
					YoshikoHeadPhone.Play ("WAIT03");
			}
			CCLeft = false;
		}
	}

	/// <summary>
	/// Switches the outfit on the outfit screen. Yoshiko's go Default, School, HeadPhone, Hat (the
	/// order of their CharacterMade codes "1" to "4") and Riku's go Riku, Riku1; at either end nothing
	/// changes. Afterwards the lock and the price of the outfit in view are shown as CC Select shows
	/// them, so a locked outfit can be bought here.
	/// </summary>
	void CostumSelection()
	{
		if (YoshikoHolder.activeInHierarchy)
		{
			if (CCCRight)
			{
				// Checked from the end backwards, so each tap moves exactly one outfit.
				if (YoshikoHeadPhone.gameObject.activeInHierarchy)
				{
					YoshikoHeadPhone.gameObject.SetActive(false);
					YoshikoHat.gameObject.SetActive(true);
					YoshikoHat.Play ("WAIT04");
				}
				if (YoshikoSchool.gameObject.activeInHierarchy)
				{
					YoshikoSchool.gameObject.SetActive(false);
					YoshikoHeadPhone.gameObject.SetActive(true);
					YoshikoHeadPhone.Play ("WAIT04");
				}
				if (YoshikoDefault.gameObject.activeInHierarchy)
				{
					YoshikoDefault.gameObject.SetActive(false);
					YoshikoSchool.gameObject.SetActive(true);
					YoshikoSchool.Play ("WAIT04");
				}
			}
			// Left checks School, HeadPhone and Hat in turn, starting next to Default, for the
			// same reason.
			if (CCCLeft)
			{
				if (YoshikoSchool.gameObject.activeInHierarchy)
				{
					YoshikoSchool.gameObject.SetActive(false);
					YoshikoDefault.gameObject.SetActive(true);
					YoshikoDefault.Play ("WAIT04");
				}
				if (YoshikoHeadPhone.gameObject.activeInHierarchy)
				{
					YoshikoHeadPhone.gameObject.SetActive(false);
					YoshikoSchool.gameObject.SetActive(true);
					YoshikoSchool.Play ("WAIT04");
				}
				if (YoshikoHat.gameObject.activeInHierarchy)
				{
					YoshikoHat.gameObject.SetActive(false);
					YoshikoHeadPhone.gameObject.SetActive(true);
					YoshikoHeadPhone.Play ("WAIT04");
				}
			}
			
			// School is the ad gift, HeadPhone has price 1 and Hat price 2.
			LockIcon.SetActive(false);
			YoshikoPrice1.SetActive(false);
			YoshikoPrice2.SetActive(false);
			YoshikoPriceGift.SetActive(false);
			if (YoshikoSchool.gameObject.activeInHierarchy && YoshikoSchoolUnlocked == false)
			{
				LockIcon.SetActive(true);
				YoshikoPriceGift.SetActive(true);
			}
			if (YoshikoHeadPhone.gameObject.activeInHierarchy && YoshikoHeadPhoneUnlocked == false)
			{
				LockIcon.SetActive(true);
				YoshikoPrice1.SetActive(true);
			}
			if (YoshikoHat.gameObject.activeInHierarchy && YoshikoHatUnlocked == false)
			{
				LockIcon.SetActive(true);
				YoshikoPrice2.SetActive(true);
			}
		}
		if (MisakiHolder.activeInHierarchy)
		{
			// Riku's row has two outfits, so one check per direction is enough, and a step past
			// either end is ignored.
			if (CCCRight && Riku.gameObject.activeInHierarchy)
			{
				Riku.gameObject.SetActive(false);
				Riku1.gameObject.SetActive(true);
				Riku1.Play ("Costums");
			}
			if (CCCLeft && Riku1.gameObject.activeInHierarchy)
			{
				Riku1.gameObject.SetActive(false);
				Riku.gameObject.SetActive(true);
				Riku.Play ("Costums");
			}
			
			// Riku1 is bought with Misaki price 1, and stays locked until Riku1Unlocked is "Yes".
			LockIcon.SetActive(false);
			MisakiPrice1.SetActive(false);
			// Riku1Unlocked is compared with "No", so here any other value leaves Riku1 shown
			// without the lock.
			if (Riku1.gameObject.activeInHierarchy && GameControl.control.Riku1Unlocked == "No")
			{
				LockIcon.SetActive(true);
				MisakiPrice1.SetActive(true);
			}
		}
		// Both flags are cleared whichever holder is active, so with Itsuki in view the call
		// changes nothing.
		CCCLeft = false;
		CCCRight = false;
	}

}
