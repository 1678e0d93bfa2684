/*
 * Runs a first-run screen. It plays an intro animation, then uses values on GameControl.control to
 * choose between a consent flow and a silent platform sign-in, and it can check Android storage
 * permission before writing starting values into many GameControl.control fields and loading
 * LoadingScene. Update raycasts each touch against the button colliders, and a button acts only
 * when a touch ends on the collider it was first seen on. Most steps are chained through named
 * coroutines with fixed delays, and CPGranted, SignedInDone and ExTime carry state between those
 * coroutines and the sign-in and permission callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class FirstSceneHandler : MonoBehaviour
{
    /// <summary>
    /// Android permission name used both to check the grant in CheckPermissions and to request it
    /// in AllowPermission.
    /// </summary>
    private const string STORAGE_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";
    /// <summary>
    /// Animation on this same GameObject; every screen change here is a clip played on it by name.
    /// </summary>
    Animation anim;

    public Camera TCam;

    public AudioSource SimpleTap;

    public BoxCollider SignInButton;
    public BoxCollider IAgreeButton;
    public BoxCollider TermsButton;
    public BoxCollider PrivacyButton;
    public BoxCollider ContinuePerButton;
    public BoxCollider SettingsPerButton;

    /// <summary>
    /// Each flag is set when a touch first hits its collider and cleared either when the action
    /// fires or by TouchEnded, so an action needs a press and a release on the same button.
    /// </summary>
    bool SignInButtonTouched;
    bool IAgreeButtonTouched;
    bool TermsButtonTouched;
    bool PrivacyButtonTouched;
    bool ContinuePerButtonTouched;
    bool SettingsPerButtonTouched;

    public GameObject SignInButtonShadow;
    public GameObject IAgreeButtonShadow;

    /// <summary>
    /// Shared gate for all buttons: every action sets it false, and WaitDo sets it back to true 1.5
    /// seconds later, so a second tap inside that window is ignored.
    /// </summary>
    public bool Do = true;

    /// <summary>
    /// True once consent is known, either at startup from ConstantPromp or after the I-agree tap;
    /// SignIn uses it to choose between the sign-in and permission paths.
    /// </summary>
    bool CPGranted;
    /// <summary>
    /// Written only by the Authenticate callback in WaitKustSignIn and read by WaitStartDown.
    /// </summary>
    bool SignedInDone;

    public Material Glint;
    bool GlinterCO;
    /// <summary>
    /// Shine position fed to the Glint material; Update moves it toward 0.81, and WaitGlinter
    /// resets it to 0.2 every 5 seconds.
    /// </summary>
    public float GlinterMove;
    /// <summary>
    /// Extra delay added by WaitLoadingScene; it stays 0 unless a successful SignIn with permission
    /// already granted sets it to 3.
    /// </summary>
    float ExTime;

    void Start()
    {
        anim = GetComponent<Animation>();
        anim.Play("FirstSceneSaveInsAnim");
        // Started by string name, which is why the coroutines here are declared with names that
        // match these literals.
        StartCoroutine("Executer");
    }
    /// <summary>
    /// After half a second, picks a startup path only if GameControl.control.Execute is true;
    /// otherwise nothing further starts on its own.
    /// </summary>
    IEnumerator Executer()
    {
        yield return new WaitForSeconds(0.5f);

        if (GameControl.control.Execute == true)
        {
            // If ConstantPromp is anything other than the value the I-agree tap stores, consent
            // has not been given, and the comic animation plays after 7 seconds.
            if (GameControl.control.ConstantPromp != "Y-AR/AgTCAD&YFUDD")
            {
                StartCoroutine("WaitStartUp");
                CPGranted = false;
            }
            if (GameControl.control.ConstantPromp == "Y-AR/AgTCAD&YFUDD")
            {
                // WaitKustSignIn authenticates after 2 seconds, and WaitStartDown reads the result
                // at 7 seconds, so the callback has about 5 seconds to set SignedInDone before it
                // counts as not signed in.
                StartCoroutine("WaitKustSignIn");
                StartCoroutine("WaitStartDown");
                CPGranted = true;
            }
        }
    }


    void Update()
    {
        // Starts a single WaitGlinter at a time; that coroutine clears GlinterCO when it finishes,
        // so one reset cycle runs every 5 seconds.
        if (GlinterCO == false)
        {
            StartCoroutine("WaitGlinter");
            GlinterCO = true;
        }

        if(GlinterMove < 0.8f)
        {
            // The target is 0.81, just past the 0.8 cutoff, so the value does cross the cutoff and
            // movement stops. With a 0.016 s frame the factor is 0.0128, so from 0.2 the first
            // step is about 0.61 × 0.0128 ≈ 0.0078.
            GlinterMove = Mathf.Lerp(GlinterMove, 0.81f, Time.unscaledDeltaTime * 0.8f);
            Glint.SetFloat("_ShineLocation", GlinterMove);
        }


        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; ++i)
            {
                RaycastHit hit;

                Ray ray = TCam.ScreenPointToRay(Input.GetTouch(i).position);

                // First pass marks the pressed button; shadows appear only for sign-in and
                // I-agree.
                if (Physics.Raycast(ray,out hit))
                {
                    if (hit.collider == SignInButton && Do == true && SignInButtonTouched == false)
                    {
                        SignInButtonShadow.SetActive(true);
                        SignInButtonTouched = true;
                    }
                    if (hit.collider == TermsButton && Do == true && TermsButtonTouched == false)
                    {
                        TermsButtonTouched = true;
                    }
                    if (hit.collider == PrivacyButton && Do == true && PrivacyButtonTouched == false)
                    {
                        PrivacyButtonTouched = true;
                    }
                    if (hit.collider == IAgreeButton && Do == true && IAgreeButtonTouched == false)
                    {
                        IAgreeButtonShadow.SetActive(true);
                        IAgreeButtonTouched = true;
                    }
                    if (hit.collider == ContinuePerButton && Do == true && ContinuePerButtonTouched == false)
                    {
                        ContinuePerButtonTouched = true;
                    }
                    if (hit.collider == SettingsPerButton && Do == true && SettingsPerButtonTouched == false)
                    {
                        SettingsPerButtonTouched = true;
                    }
                }
                else
                {
                    // A touch that hits no collider at all clears every pressed flag. Sliding onto
                    // a different collider does not clear the earlier flag.
                    TouchEnded();
                }

                // Second raycast for the release: the action fires only if this touch is in its
                // Ended phase and is still over the same collider whose flag is set.
                if (Physics.Raycast(ray, out hit))
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        if (SignInButtonTouched == true && hit.collider == SignInButton)
                        {
                            SignInButtonShadow.SetActive(false);
                            Do = false;
                            StartCoroutine("WaitDo");
                            SimpleTap.Play();
                            StartCoroutine("WaitSignIn");
                            SignInButtonTouched = false;
                        }
                        if (TermsButtonTouched == true && hit.collider == TermsButton)
                        {
                            Terms();
                            Do = false;
                            StartCoroutine("WaitDo");
                            TermsButtonTouched = false;
                        }
                        if (PrivacyButtonTouched == true && hit.collider == PrivacyButton)
                        {
                            Privacy();
                            Do = false;
                            StartCoroutine("WaitDo");
                            PrivacyButtonTouched = false;
                        }
                        if (IAgreeButtonTouched == true && hit.collider == IAgreeButton)
                        {
                            SimpleTap.Play();
                            IAgreeButtonShadow.SetActive(false);
                            // Stores the consent value that Executer compares on the next startup,
                            // and sets CPGranted so a later SignIn goes to the permission check.
                            GameControl.control.ConstantPromp = "Y-AR/AgTCAD&YFUDD";
                            CPGranted = true;
                            Do = false;
                            StartCoroutine("WaitDo");
                            anim.Play("FirstSceneAgreedAnim");
                            IAgreeButtonTouched = false;
                        }
                        if (ContinuePerButtonTouched == true && hit.collider == ContinuePerButton)
                        {
                            AllowPermission();
                            Do = false;
                            StartCoroutine("WaitDo");
                            ContinuePerButtonTouched = false;
                        }
                        if (SettingsPerButtonTouched == true && hit.collider == SettingsPerButton)
                        {
                            GoToAppSettings();
                            Do = false;
                            StartCoroutine("WaitDo");
                            SettingsPerButtonTouched = false;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Releases every pressed button and hides both shadows, without running any action.
    /// </summary>
    void TouchEnded()
    {
        if (SignInButtonTouched == true)
        {
            SignInButtonShadow.SetActive(false);
            SignInButtonTouched = false;
        }
        if (TermsButtonTouched == true)
        {
            TermsButtonTouched = false;
        }
        if (PrivacyButtonTouched == true)
        {
            PrivacyButtonTouched = false;
        }
        if (IAgreeButtonTouched == true)
        {
            IAgreeButtonShadow.SetActive(false);
            IAgreeButtonTouched = false;
        }
        if (ContinuePerButtonTouched == true)
        {
            ContinuePerButtonTouched = false;
        }
        if (SettingsPerButtonTouched == true)
        {
            SettingsPerButtonTouched = false;
        }
    }


    /// <summary>
    /// Off Android there is nothing to request, so it reports true and the permission screens are
    /// skipped.
    /// </summary>
    bool CheckPermissions()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidPermissionsManager.IsPermissionGranted(STORAGE_PERMISSION);
        }
        return true;
    }

    /// <summary>
    /// The granted callback plays the next clip, saves after 0.5 seconds, and moves to loading
    /// after 2.5 + ExTime seconds. The denied callback only plays the deny clip, so the user stays
    /// on this screen and can retry.
    /// </summary>
    public void AllowPermission()
    {
        AndroidPermissionsManager.RequestPermission(
            new string[] { STORAGE_PERMISSION },
            new AndroidPermissionCallback(
                grantedPermission =>
                {
                    anim.Play("FirstScenePer1Anim");
                    StartCoroutine("WaitSave");
                    StartCoroutine("WaitLoadingScene");
                },
                deniedPermission =>
                {
                    anim.Play("FirstScenePer1DenyedAnim");
                }
            )
        );
    }
    IEnumerator WaitLoadingScene()
    {
        // With ExTime 0 this waits 2.5 seconds; after the SignIn path sets ExTime to 3, it waits
        // 5.5 seconds.
        yield return new WaitForSeconds(2.5f + ExTime);
        GoToLaodingScene();
    }
    /// <summary>
    /// Opens this app's page in Android system settings, built from the package name through an
    /// APPLICATION_DETAILS_SETTINGS intent; any exception is only logged.
    /// </summary>
    public void GoToAppSettings()
    {
        try
        {
            using (AndroidJavaClass javaUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject javaCurrentActivity = javaUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    string androidPackageName = javaCurrentActivity.Call<string>("getPackageName");
                    using (AndroidJavaClass javaUri = new AndroidJavaClass("android.net.Uri"))
                    {
                        using (AndroidJavaObject uri = javaUri.CallStatic<AndroidJavaObject>("fromParts", "package", androidPackageName, null))
                        {
                            using (AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent", "android.settings.APPLICATION_DETAILS_SETTINGS", uri))
                            {
                                intent.Call<AndroidJavaObject>("addCategory", "android.intent.category.DEFAULT");
                                // 0x10000000 is Android's FLAG_ACTIVITY_NEW_TASK, so the settings
                                // screen opens as its own task.
                                intent.Call<AndroidJavaObject>("setFlags", 0x10000000);
                                javaCurrentActivity.Call("startActivity", intent);
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
    public void Privacy()
    {
        Application.OpenURL("https://www.studio.example/privacy-policy");
    }
    public void Terms()
    {
        Application.OpenURL("https://www.studio.example/terms-and-conditions");
    }
    /// <summary>
    /// Public entry that does exactly what the ContinuePer button does.
    /// </summary>
    public void ContinuePermission()
    {
        AllowPermission();
    }
    IEnumerator WaitSignIn()
    {
        // Short delay after the tap sound before the platform sign-in starts.
        yield return new WaitForSeconds(0.2f);
        SignIn();
    }
    void SignIn()
    {
        // On success without consent, shows the sign-in screen. With consent, goes to loading if
        // the storage permission is already held, or to the permission screen if not. On failure,
        // plays the failed clip.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                if (CPGranted == false)
                {
                    anim.Play("FirstSceneSignInAnim");
                }
                if (CPGranted == true)
                {
                    if (CheckPermissions())
                    {
                        anim.Play("FirstSceneJustSignInGoLoadAnim");
                        ExTime = 3;
                        StartCoroutine("WaitLoadingScene");
                    }
                    if (!CheckPermissions())
                    {
                        anim.Play("FirstSceneJustSignInGoPerAnim");
                    }
                }
            }
            if (!success)
            {
                anim.Play("FirstSceneSignInFailedAnim");
            }
        });
    }
    IEnumerator WaitStartUp()
    {
        // Only runs on the no-consent path; the 7-second wait lets the intro clip play before the
        // comic one.
        yield return new WaitForSeconds(7);
        anim.Play("FirstSceneComicAnim");
    }
    IEnumerator WaitSave()
    {
        yield return new WaitForSeconds(0.5f);
        GameControl.control.Save();
    }
    /// <summary>
    /// Writes a fixed set of starting values, such as 300 coins, 5 gems, engine power 2300 and "No"
    /// flags, into GameControl.control, then loads the save and the scene on two timers.
    /// </summary>
    void GoToLaodingScene()
    {
        GameControl.control.TotalCoins = 300;
        GameControl.control.TotalGems = 5;
        GameControl.control.HighDistance = 0;
        GameControl.control.TotalXp = 0;
        GameControl.control.EBCounter = 8;
        GameControl.control.DroneCounter = 0;
        GameControl.control.PlayerRank = "Beginner";
        GameControl.control.YSchoolUnlocked = "No";
        GameControl.control.YHeadPhoneUnlocked = "No";
        GameControl.control.YHatUnlocked = "No";
        GameControl.control.MShortUnlocked = "No";
        GameControl.control.MSkirtUnlocked = "No";
        GameControl.control.IWhiteUnlocked = "No";
        GameControl.control.IRedUnlocked = "No";
        GameControl.control.CarGasLevel = "0";
        GameControl.control.CarPerfLevel = "0";
        GameControl.control.CarEngineLevel = "0";
        GameControl.control.MotorGasLevel = "0";
        GameControl.control.MotorPerfLevel = "0";
        GameControl.control.MotorEngineLevel = "0";
        GameControl.control.Character = "";
        GameControl.control.ThePlayerAchUnlocked = "No";
        GameControl.control.ICanDoItAchUnlocked = "No";
        GameControl.control.FastFailAchUnlocked = "No";
        GameControl.control.WatcherAchUnlocked = "No";
        GameControl.control.RobotCrasherAchUnlocked = "No";
        GameControl.control.GoodMechanicAchUnlocked = "No";
        GameControl.control.TheRiderAchUnlocked = "No";
        GameControl.control.TeamWorkAchUnlocked = "No";
        GameControl.control.PowerUpAchUnlocked = "No";
        GameControl.control.Teamwork2AchUnlocked = "No";

        GameControl.control.ThePlayerClaimed = "No";
        GameControl.control.ICanDoItClaimed = "No";
        GameControl.control.FastFailClaimed = "No";
        GameControl.control.WatcherClaimed = "No";
        GameControl.control.RobotCrasherClaimed = "No";
        GameControl.control.GoodMechanicClaimed = "No";
        GameControl.control.TheRiderClaimed = "No";
        GameControl.control.TeamWorkClaimed = "No";
        GameControl.control.PowerUpClaimed = "No";
        GameControl.control.Teamwork2Claimed = "No";
        GameControl.control.LamborghiniCheck = "No";
        GameControl.control.AudiR8Check = "No";
        GameControl.control.NissanCheck = "No";
        GameControl.control.Motor2Check = "No";
        GameControl.control.CarHighScore = 0;
        GameControl.control.RideHighScore = 0;
        GameControl.control.RunHighScore = 0;
        GameControl.control.CarShieldLevel = 1;
        GameControl.control.MotorShieldLevel = 1;
        GameControl.control.CarEnginePower = 2300;
        GameControl.control.MotorEnginePower = 2300;
        GameControl.control.CarNPL = 0;
        GameControl.control.MotorNPL = 0;
        GameControl.control.RKC = 0;
        GameControl.control.DrivePlayed = "No";
        GameControl.control.RunPlayed = "No";
        GameControl.control.RidePlayed = "No";
        GameControl.control.RP1 = "No";
        GameControl.control.RP2 = "No";
        GameControl.control.RP3 = "No";
        GameControl.control.DP1 = "No";
        GameControl.control.DP2 = "No";
        GameControl.control.DP3 = "No";
        GameControl.control.DP4 = "No";
        GameControl.control.DP5 = "No";
        GameControl.control.DP6 = "No";
        GameControl.control.FastFailDone = "No";
        GameControl.control.ScoreDefeated = "No";
        GameControl.control.TotalHighScore = 0;

        GameControl.control.Motor1Check = "No";

        // Both timers use real time, so timeScale does not affect them: OpenSave(false) runs at
        // 0.5 seconds and LoadScene at 1.5 seconds, so the save call comes before the scene
        // switch.
        StartCoroutine(WaitLoad());
        StartCoroutine(WaitLoadSave());
    }
    IEnumerator WaitLoadSave()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        GameControl.control.OpenSave(false);
    }
    IEnumerator WaitLoad()
    {
        yield return new WaitForSecondsRealtime(1.5f);

        SceneManager.LoadScene("LoadingScene");
    }
    /// <summary>
    /// Signed-in-and-consented path. With permission it goes straight to loading; without it, the
    /// permission clip plays. If sign-in has not succeeded by now, a sign-in prompt clip plays
    /// instead.
    /// </summary>
    IEnumerator WaitStartDown()
    {
        yield return new WaitForSeconds(7);
        if (SignedInDone == true)
        {
            if (CheckPermissions())
            {
                GoToLaodingScene();
            }
            if (!CheckPermissions())
            {
                anim.Play("FirstSceneJustPerAnim");
            }
        }
        if (SignedInDone == false)
        {
            anim.Play("FirstSceneJustSignInAnim");
        }
    }
    IEnumerator WaitKustSignIn()
    {
        yield return new WaitForSeconds(2);
        // Only records the outcome; nothing happens on screen until WaitStartDown reads
        // SignedInDone.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                SignedInDone = true;
            }
            if (!success)
            {
                SignedInDone = false;
            }
        });
    }
    IEnumerator WaitDo()
    {
        yield return new WaitForSeconds(1.5f);
        Do = true;
    }
    /// <summary>
    /// Realtime wait so the shine loop keeps running when timeScale is 0; resetting to 0.2 drops
    /// the value below 0.8, so Update starts moving it again.
    /// </summary>
    IEnumerator WaitGlinter()
    {
        yield return new WaitForSecondsRealtime(5);
        GlinterMove = 0.2f;
        GlinterCO = false;
    }
}
