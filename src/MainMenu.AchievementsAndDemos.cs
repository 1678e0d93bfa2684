/*
 * Grants the game's achievements, paints the achievement panel, and times the camera, model, rain
 * and animation switches around the main menu's demo intros and the pause menu's restart and exit.
 * CCUnlockerCheck tests progress flags, which are "Yes"/"No" strings on the shared
 * GameControl.control object plus bool fields on this MainMenu. It marks each newly earned
 * achievement, reports it, and then always calls AchievmentsCheck, which updates the panel from
 * the same flags and ends with GameControl's OpenSave. The coroutines do their work after a fixed
 * delay, and they read ModeSelected, DrivePlace, RunPlace, RunPlaceRiku and CharacterMade when the
 * delay ends, not when they start. Restart and BackToMainMenu start their coroutines by string
 * name, and the final hand-off to gameHandler.Moder waits in real time so it still fires while the
 * time scale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

public partial class MainMenu : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Each of the ten blocks fires at most once. Its guard needs the AchUnlocked flag to read
    /// exactly "No", and that flag is set to "Yes" before UnlockAchievement, so a later call skips
    /// the block and does not report the achievement again. A flag holding any value other than
    /// "No" never unlocks its achievement.
    /// </summary>
    public void CCUnlockerCheck()
    {

        // The Player needs all three modes (Drive, Run, Ride) marked as played.
        if (GameControl.control.DrivePlayed == "Yes" && GameControl.control.RunPlayed == "Yes" && GameControl.control.RidePlayed == "Yes" && GameControl.control.ThePlayerAchUnlocked == "No")
        {

            GameControl.control.ThePlayerAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_THE_PLAYER");



        }

        // The Watcher needs twelve flags, RP1–RP3, RPR1–RPR3 and DP1–DP6, all reading "Yes".
        if (GameControl.control.RP1 == "Yes" && GameControl.control.RP2 == "Yes" && GameControl.control.RP3 == "Yes" && GameControl.control.RPR1 == "Yes" && GameControl.control.RPR2 == "Yes" && GameControl.control.RPR3 == "Yes" && GameControl.control.DP1 == "Yes" && GameControl.control.DP2 == "Yes" && GameControl.control.DP3 == "Yes" && GameControl.control.DP4 == "Yes" && GameControl.control.DP5 == "Yes" && GameControl.control.DP6 == "Yes" && GameControl.control.WatcherAchUnlocked == "No")
        {

            GameControl.control.WatcherAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_THE_WATCHER");



        }

        if (GameControl.control.FastFailDone == "Yes" && GameControl.control.FastFailAchUnlocked == "No")
        {

            GameControl.control.FastFailAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_FAST_FAILER");



        }

        if (GameControl.control.ScoreDefeated == "Yes" && GameControl.control.ICanDoItAchUnlocked == "No")
        {

            GameControl.control.ICanDoItAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_I_CAN_DO_IT");



        }

        // This is exact equality: RKC at 199 or 201 both fail. The achievement is granted only
        // when this method runs while the count is exactly 200.
        if (GameControl.control.RKC == 200 && GameControl.control.RobotCrasherAchUnlocked == "No")
        {

            GameControl.control.RobotCrasherAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_ROBOT_CRASHER");



        }

        // Team Work Part 2 mixes three Y*Unlocked flags with four vehicle check flags, all read
        // from GameControl.
        if (GameControl.control.YHatUnlocked == "Yes" && GameControl.control.YSchoolUnlocked == "Yes" && GameControl.control.YHeadPhoneUnlocked == "Yes" && GameControl.control.LamborghiniCheck == "Yes" && GameControl.control.AudiR8Check == "Yes" && GameControl.control.Motor2Check == "Yes" && GameControl.control.NissanCheck == "Yes" && GameControl.control.Teamwork2AchUnlocked == "No")
        {

            GameControl.control.Teamwork2AchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_TEAM_WORK_PART_2");



        }

        // Unlike the other blocks, this one reads MainMenu's own bool fields, so they must already
        // hold their current values when this method is called.
        if (YoshikoHatUnlocked == true && YoshikoSchoolUnlocked == true && YoshikoHeadPhoneUnlocked == true && GameControl.control.TeamWorkAchUnlocked == "No")
        {

            GameControl.control.TeamWorkAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_TEAM_WORK");



        }

        // The Power needs all six FLDone fields on this object: gas, perf and engine, for both car
        // and motor.
        if (CarGasFLDone == true && CarPerfFLDone == true && CarEngineFLDone == true && MotorGasFLDone == true && MotorPerfFLDone == true && MotorEngineFLDone == true && GameControl.control.PowerUpAchUnlocked == "No")
        {

            GameControl.control.PowerUpAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_THE_POWER");



        }

        // The Rider needs only MotorGasFLDone, which The Power also requires. So in any call that
        // unlocks The Power, The Rider is unlocked in the same call if it was still "No".
        if (MotorGasFLDone == true && GameControl.control.TheRiderAchUnlocked == "No")
        {

            GameControl.control.TheRiderAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_THE_RIDER");



        }

        if (CarEngineThirdFLDone == true && GameControl.control.GoodMechanicAchUnlocked == "No")
        {

            GameControl.control.GoodMechanicAchUnlocked = "Yes";
            GameControl.control.UnlockAchievement("ACHIEVEMENT_ID_GOOD_MECHANIC");



        }


        // This runs whether or not anything was unlocked above, so the panel refresh and the
        // OpenSave call happen on every check.
        AchievmentsCheck();
    }
    /// <summary>
    /// Makes two passes over the same ten achievements. In the first, an achievement that is
    /// unlocked but unclaimed is lit, its claim button is enabled, and the shared Notification is
    /// shown. In the second, an achievement that is unlocked and claimed is lit, its claimed marker
    /// is shown, and its button object is hidden. Locked achievements are not touched, and nothing
    /// here deactivates anything, so they keep whatever state the scene or earlier code gave them.
    /// </summary>
    void AchievmentsCheck()
    {
        if (GameControl.control.ThePlayerAchUnlocked == "Yes" && GameControl.control.ThePlayerClaimed == "No")
        {
            ThePlayerOn.SetActive(true);
            ThePlayerOff.SetActive(false);
            ThePlayerButton.enabled = true;
            // activeInHierarchy is also false when a parent is inactive. In that case
            // SetActive(true) still sets Notification's own flag, and it appears once the parent
            // is shown.
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.ICanDoItAchUnlocked == "Yes" && GameControl.control.ICanDoItClaimed == "No")
        {
            ICanDoItOn.SetActive(true);
            ICanDoItOff.SetActive(false);
            ICanDoItButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.FastFailAchUnlocked == "Yes" && GameControl.control.FastFailClaimed == "No")
        {
            FastFailOn.SetActive(true);
            FastFailOff.SetActive(false);
            FastFailButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.WatcherAchUnlocked == "Yes" && GameControl.control.WatcherClaimed == "No")
        {
            WatcherOn.SetActive(true);
            WatcherOff.SetActive(false);
            WatcherButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.RobotCrasherAchUnlocked == "Yes" && GameControl.control.RobotCrasherClaimed == "No")
        {
            RobotCrasherOn.SetActive(true);
            RobotCrasherOff.SetActive(false);
            RobotCrasherButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.GoodMechanicAchUnlocked == "Yes" && GameControl.control.GoodMechanicClaimed == "No")
        {
            GoodMechanicOn.SetActive(true);
            GoodMechanicOff.SetActive(false);
            GoodMechanicButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.TheRiderAchUnlocked == "Yes" && GameControl.control.TheRiderClaimed == "No")
        {
            TheRiderOn.SetActive(true);
            TheRiderOff.SetActive(false);
            TheRiderButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.TeamWorkAchUnlocked == "Yes" && GameControl.control.TeamWorkClaimed == "No")
        {
            TeamWorkOn.SetActive(true);
            TeamWorkOff.SetActive(false);
            TeamWorkButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.PowerUpAchUnlocked == "Yes" && GameControl.control.PowerUpClaimed == "No")
        {
            PowerUpOn.SetActive(true);
            PowerUpOff.SetActive(false);
            PowerUpButton.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }
        if (GameControl.control.Teamwork2AchUnlocked == "Yes" && GameControl.control.Teamwork2Claimed == "No")
        {
            Teamwork2On.SetActive(true);
            Teamwork2Off.SetActive(false);
            Teamwork2Button.enabled = true;
            if (!Notification.activeInHierarchy)
            {
                Notification.SetActive(true);
            }
        }

        // This is the second pass. Because a Claimed flag cannot be both "No" and "Yes", at most
        // one of the two blocks runs for each achievement. Note that the first pass only enables
        // the button component, while this pass deactivates the button's whole GameObject.
        if (GameControl.control.ThePlayerAchUnlocked == "Yes" && GameControl.control.ThePlayerClaimed == "Yes")
        {
            ThePlayerOn.SetActive(true);
            ThePlayerOff.SetActive(false);
            ThePlayerClaimedShape.SetActive(true);
            ThePlayerButton.gameObject.SetActive(false);
        }
        if (GameControl.control.ICanDoItAchUnlocked == "Yes" && GameControl.control.ICanDoItClaimed == "Yes")
        {
            ICanDoItOn.SetActive(true);
            ICanDoItOff.SetActive(false);
            ICanDoItClaimedShape.SetActive(true);
            ICanDoItButton.gameObject.SetActive(false);
        }
        if (GameControl.control.FastFailAchUnlocked == "Yes" && GameControl.control.FastFailClaimed == "Yes")
        {
            FastFailOn.SetActive(true);
            FastFailOff.SetActive(false);
            FastFailClaimedShape.SetActive(true);
            FastFailButton.gameObject.SetActive(false);
        }
        if (GameControl.control.WatcherAchUnlocked == "Yes" && GameControl.control.WatcherClaimed == "Yes")
        {
            WatcherOn.SetActive(true);
            WatcherOff.SetActive(false);
            WatcherClaimedShape.SetActive(true);
            WatcherButton.gameObject.SetActive(false);
        }
        if (GameControl.control.RobotCrasherAchUnlocked == "Yes" && GameControl.control.RobotCrasherClaimed == "Yes")
        {
            RobotCrasherOn.SetActive(true);
            RobotCrasherOff.SetActive(false);
            RobotCrasherClaimedShape.SetActive(true);
            RobotCrasherButton.gameObject.SetActive(false);
        }
        if (GameControl.control.GoodMechanicAchUnlocked == "Yes" && GameControl.control.GoodMechanicClaimed == "Yes")
        {
            GoodMechanicOn.SetActive(true);
            GoodMechanicOff.SetActive(false);
            GoodMechanicClaimedShape.SetActive(true);
            GoodMechanicButton.gameObject.SetActive(false);
        }
        if (GameControl.control.TheRiderAchUnlocked == "Yes" && GameControl.control.TheRiderClaimed == "Yes")
        {
            TheRiderOn.SetActive(true);
            TheRiderOff.SetActive(false);
            TheRiderClaimedShape.SetActive(true);
            TheRiderButton.gameObject.SetActive(false);
        }
        if (GameControl.control.TeamWorkAchUnlocked == "Yes" && GameControl.control.TeamWorkClaimed == "Yes")
        {
            TeamWorkOn.SetActive(true);
            TeamWorkOff.SetActive(false);
            TeamWorkClaimedShape.SetActive(true);
            TeamWorkButton.gameObject.SetActive(false);
        }
        if (GameControl.control.PowerUpAchUnlocked == "Yes" && GameControl.control.PowerUpClaimed == "Yes")
        {
            PowerUpOn.SetActive(true);
            PowerUpOff.SetActive(false);
            PowerUpClaimedShape.SetActive(true);
            PowerUpButton.gameObject.SetActive(false);
        }
        if (GameControl.control.Teamwork2AchUnlocked == "Yes" && GameControl.control.Teamwork2Claimed == "Yes")
        {
            Teamwork2On.SetActive(true);
            Teamwork2Off.SetActive(false);
            Teamwork2ClaimedShape.SetActive(true);
            Teamwork2Button.gameObject.SetActive(false);
        }

        // This is called last, after both passes, so it runs once per check with any flags
        // CCUnlockerCheck has just changed.
        GameControl.control.OpenSave(true);
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so this 3 s delay does not elapse while Time.timeScale is
    /// 0.
    /// </summary>
    IEnumerator WaitItsukiCar()
    {
        yield return new WaitForSeconds(3);
        ItsukiCar.SetActive(false);
    }
    /// <summary>
    /// Hides the motor holder along with MisakiMotor after the same 3 s scaled delay used for the
    /// car.
    /// </summary>
    IEnumerator WaitMisakiMotor()
    {
        yield return new WaitForSeconds(3);
        MisakiMotor.SetActive(false);
        MotorHolder.SetActive(false);
    }
    /// <summary>
    /// Stops the Rain particle system after 2 s of scaled time. It is the counterpart of
    /// WaitRainPlay.
    /// </summary>
    IEnumerator WaitRainStop()
    {
        yield return new WaitForSeconds(2);
        Rain.Stop();
    }
    /// <summary>
    /// Restarts the Rain particle system after the same 2 s scaled delay.
    /// </summary>
    IEnumerator WaitRainPlay()
    {
        yield return new WaitForSeconds(2);
        Rain.Play();
    }
    /// <summary>
    /// "Wave" is looked up by state name at run time. The name must match a state on MisakiMotorAC,
    /// or the blend has no target.
    /// </summary>
    IEnumerator WaitMisakiHello()
    {
        yield return new WaitForSeconds(3);
        MisakiMotorAC.CrossFade("Wave", 0.2f);
    }
    /// <summary>
    /// Same pattern as WaitMisakiHello, blending ItsukiCarAC into "greet_02" after 3 s.
    /// </summary>
    IEnumerator WaitItsukiHello()
    {
        yield return new WaitForSeconds(3);
        ItsukiCarAC.CrossFade("greet_02", 0.2f);
    }
    /// <summary>
    /// Moder runs after 9.8 s. If this is started with WaitDemoCam, the mode is built 9.8 − 4.75 =
    /// 5.05 s after the demo camera takes over.
    /// </summary>
    IEnumerator WaitGameHandler()
    {
        yield return new WaitForSeconds(9.8f);
        gameHandler.Moder();
    }

    /// <summary>
    /// The run version waits 11 s. That is 6.25 s after WaitRunItro's 4.75 s switch when both are
    /// started together.
    /// </summary>
    IEnumerator WaitGameHandlerRun()
    {
        yield return new WaitForSeconds(11);
        gameHandler.Moder();
    }
    /// <summary>
    /// After 4.75 s, the menu camera is switched off and one intro model is chosen by
    /// CharacterMade: "1" default, "2" school, "3" headphone, "4" hat, "5" RukiDefaultDemo, "6"
    /// Ruki1Demo. Every branch sets all six demo models, so only the chosen one stays visible. A
    /// CharacterMade outside "1"–"6" changes nothing. A place outside "1"–"3" shows the model but
    /// plays no intro.
    /// </summary>
    IEnumerator WaitRunItro()
    {
        yield return new WaitForSeconds(4.75f);
        gameHandler.MenuCamera.SetActive(false);
        // Started by string name, so the call compiles even if no such coroutine exists, and
        // renaming the method only breaks it at run time.
        StartCoroutine("WaitCHolderOff");
        if (GameControl.control.CharacterMade == "1")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(false);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(false);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(false);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(true);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(false);
            if (GameControl.control.RunPlace == "1")
            {

                gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro1");

            }

            if (GameControl.control.RunPlace == "2")
            {

                gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro2");

            }

            if (GameControl.control.RunPlace == "3")
            {

                gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro3");

            }
        }
        if (GameControl.control.CharacterMade == "2")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(false);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(true);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(false);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(false);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(false);
            if (GameControl.control.RunPlace == "1")
            {

                gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro1");

            }

            if (GameControl.control.RunPlace == "2")
            {


                gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro2");

            }

            if (GameControl.control.RunPlace == "3")
            {

                gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro3");

            }
        }
        if (GameControl.control.CharacterMade == "3")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(false);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(false);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(true);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(false);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(false);
            if (GameControl.control.RunPlace == "1")
            {
                gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro1");

            }

            if (GameControl.control.RunPlace == "2")
            {
                gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro2");

            }

            if (GameControl.control.RunPlace == "3")
            {

                gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro3");

            }
        }
        if (GameControl.control.CharacterMade == "4")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(true);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(false);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(false);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(false);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(false);
            if (GameControl.control.RunPlace == "1")
            {
                gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro1");

            }

            if (GameControl.control.RunPlace == "2")
            {
                gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro2");

            }

            if (GameControl.control.RunPlace == "3")
            {

                gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro3");

            }
        }
        if (GameControl.control.CharacterMade == "5")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(false);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(false);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(false);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(false);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(true);
            // Riku's two models take their intro from RunPlaceRiku, not RunPlace. For example, "5"
            // with RunPlaceRiku "2" plays RikuRunIntro2 whatever RunPlace holds.
            if (GameControl.control.RunPlaceRiku == "1")
            {

                gameHandler.RukiDefaultDemo.Play("RikuRunIntro1");

            }

            if (GameControl.control.RunPlaceRiku == "2")
            {

                gameHandler.RukiDefaultDemo.Play("RikuRunIntro2");

            }

            if (GameControl.control.RunPlaceRiku == "3")
            {

                gameHandler.RukiDefaultDemo.Play("RikuRunIntro3");

            }
        }
        if (GameControl.control.CharacterMade == "6")
        {
            gameHandler.YoshikoHatDemo.gameObject.SetActive(false);
            gameHandler.YoshikoSchoolDemo.gameObject.SetActive(false);
            gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(false);
            gameHandler.YoshikoDefaultDemo.gameObject.SetActive(false);
            gameHandler.RukiDefaultDemo.gameObject.SetActive(false);
            gameHandler.Ruki1Demo.gameObject.SetActive(true);
            if (GameControl.control.RunPlaceRiku == "1")
            {

                gameHandler.Ruki1Demo.Play("RikuRunIntro1");

            }

            if (GameControl.control.RunPlaceRiku == "2")
            {

                gameHandler.Ruki1Demo.Play("RikuRunIntro2");

            }

            if (GameControl.control.RunPlaceRiku == "3")
            {

                gameHandler.Ruki1Demo.Play("RikuRunIntro3");

            }
        }
    }
    /// <summary>
    /// After 4.75 s, switches from the menu camera to DemoCam, hides the two menu vehicles, and
    /// picks the demo clip. Both Drive and Ride choose the clip from DrivePlace.
    /// </summary>
    IEnumerator WaitDemoCam()
    {
        yield return new WaitForSeconds(4.75f);
        gameHandler.MenuCamera.SetActive(false);
        DemoCam.gameObject.SetActive(true);
        ItsukiCar.SetActive(false);
        MisakiMotor.SetActive(false);
        // Modes other than Drive and Ride leave both demo holders as they are.
        if (GameControl.control.ModeSelected == "Drive")
        {
            DemoMotorsHolder.SetActive(false);
            DemoCarsHolder.SetActive(true);
        }
        if (GameControl.control.ModeSelected == "Ride")
        {
            DemoMotorsHolder.SetActive(true);
            DemoCarsHolder.SetActive(false);
        }

        // DrivePlace "1"–"6" selects clip DemoCamCar1–6. Reverb is turned on only for places 2 and
        // 3; for example, "3" plays DemoCamCar3 with DoReverbIn true. Any other place leaves the
        // clip and the reverb unchanged.
        if (GameControl.control.DrivePlace == "1")
        {

            DemoCam.Play("DemoCamCar1");
            Reverb.DoReverbIn = false;

        }

        if (GameControl.control.DrivePlace == "2")
        {
            Reverb.DoReverbIn = true;
            DemoCam.Play("DemoCamCar2");

        }

        if (GameControl.control.DrivePlace == "3")
        {
            Reverb.DoReverbIn = true;
            DemoCam.Play("DemoCamCar3");

        }

        if (GameControl.control.DrivePlace == "4")
        {
            Reverb.DoReverbIn = false;
            DemoCam.Play("DemoCamCar4");

        }
        if (GameControl.control.DrivePlace == "5")
        {
            Reverb.DoReverbIn = false;
            DemoCam.Play("DemoCamCar5");

        }
        if (GameControl.control.DrivePlace == "6")
        {
            Reverb.DoReverbIn = false;
            DemoCam.Play("DemoCamCar6");

        }
    }
    /// <summary>
    /// The pause menu's way back to the main menu; WaitGameHandlerMMBack switches the mode.
    /// </summary>
    public void BackToMainMenu()
    {
        // A coroutine started by name can be stopped with StopCoroutine and the same string.
        // Renaming WaitGameHandlerMMBack would break this call only at run time.
        StartCoroutine("WaitGameHandlerMMBack");
    }
    /// <summary>
    /// The pause menu's restart and play again. The demo camera or demo runner takes over and the
    /// mode is rebuilt afterwards. A run gets 1.2 s more than a drive or ride, as on the first
    /// start, where the run intro waits 11 s and the others 9.8 s.
    /// </summary>
    public void Restart()
    {
        // RestartExTime feeds WaitGameHandlerRestart: a run waits 7.75 + 1.2 = 8.95 s before
        // Moder, and a drive or ride waits 7.75 s.
        if (GameControl.control.ModeSelected == "Run")
        {
            RestartExTime = 1.2f;
        }
        else
        {
            RestartExTime = 0;
        }
        // A restart is asked from a paused or finished game, whose time scale is 0. WaitDemoCamRestart
        // waits on scaled time and nothing else on this path sets it back, so it is restored here,
        // and PM is kept from easing it down again.
        PM.DoTimeScale = false;
        Time.timeScale = 1;
        StartCoroutine("WaitDemoCamRestart");
        // Both coroutines start in the same frame. With the time scale at 1, the demo switch comes
        // at 2.5 s and Moder at 7.75 s, so gameplay is rebuilt 5.25 s after the demo (6.45 s for a
        // run).
        StartCoroutine("WaitGameHandlerRestart");
    }
    /// <summary>
    /// A realtime wait lets this finish even while the pause menu holds the time scale at 0.
    /// ModeSelected is set to "MainMenu" and StartOver raised before Moder is called, and the time
    /// scale is restored only afterwards.
    /// </summary>
    IEnumerator WaitGameHandlerMMBack()
    {
        yield return new WaitForSecondsRealtime(1.8f);
        GameControl.control.ModeSelected = "MainMenu";
        Reverb.DoReverbIn = false;
        gameHandler.StartOver = true;
        gameHandler.Moder();
        // PM.DoTimeScale is turned off before the time scale is set to 1, the same order Restart
        // uses.
        PM.DoTimeScale = false;
        Time.timeScale = 1;
        Do = true;

    }
    IEnumerator WaitGameHandlerRestart()
    {
        // RestartExTime is read when the coroutine first runs to this yield, and StartCoroutine
        // does that immediately. The delay is therefore fixed at the moment Restart is called.
        yield return new WaitForSecondsRealtime(7.75f + RestartExTime);
        gameHandler.Moder();
    }
    /// <summary>
    /// This scaled 2.5 s wait depends on Restart having set Time.timeScale to 1; at 0 it would
    /// never finish. It first switches off both gameplay cameras.
    /// </summary>
    IEnumerator WaitDemoCamRestart()
    {
        yield return new WaitForSeconds(2.5f);
        gameHandler.DriveCamera.SetActive(false);
        gameHandler.RunCamera.SetActive(false);
        // Drive and Ride hide the same five gameplay vehicles and differ only in which demo holder
        // they show.
        if (GameControl.control.ModeSelected == "Drive")
        {
            DemoMotorsHolder.SetActive(false);
            DemoCarsHolder.SetActive(true);
            gameHandler.Car1.SetActive(false);
            gameHandler.Car2.SetActive(false);
            gameHandler.Car3.SetActive(false);
            gameHandler.Motor.SetActive(false);
            gameHandler.MotorPaid.SetActive(false);
        }
        if (GameControl.control.ModeSelected == "Ride")
        {
            DemoMotorsHolder.SetActive(true);
            DemoCarsHolder.SetActive(false);
            gameHandler.Car1.SetActive(false);
            gameHandler.Car2.SetActive(false);
            gameHandler.Car3.SetActive(false);
            gameHandler.Motor.SetActive(false);
            gameHandler.MotorPaid.SetActive(false);
        }
        // Only Drive and Ride bring up DemoCam. They use the same DrivePlace-to-clip and reverb
        // table as WaitDemoCam.
        if (GameControl.control.ModeSelected == "Ride" || GameControl.control.ModeSelected == "Drive")
        {
            DemoCam.gameObject.SetActive(true);
            if (GameControl.control.DrivePlace == "1")
            {

                DemoCam.Play("DemoCamCar1");
                Reverb.DoReverbIn = false;

            }

            if (GameControl.control.DrivePlace == "2")
            {
                Reverb.DoReverbIn = true;
                DemoCam.Play("DemoCamCar2");

            }

            if (GameControl.control.DrivePlace == "3")
            {
                Reverb.DoReverbIn = true;
                DemoCam.Play("DemoCamCar3");

            }

            if (GameControl.control.DrivePlace == "4")
            {
                Reverb.DoReverbIn = false;
                DemoCam.Play("DemoCamCar4");

            }
            if (GameControl.control.DrivePlace == "5")
            {
                Reverb.DoReverbIn = false;
                DemoCam.Play("DemoCamCar5");

            }
            if (GameControl.control.DrivePlace == "6")
            {
                Reverb.DoReverbIn = false;
                DemoCam.Play("DemoCamCar6");

            }
            // This camera speed is set only on the Drive/Ride path; a run restart leaves it
            // unchanged.
            PM.CarCam.m_MoveSpeed = 22;
        }

        // RukiSelected picks the branch; CharacterMade "5" and "6" pick Riku's model.
        if (GameControl.control.ModeSelected == "Run" && RukiSelected == false)
        {

            // For CharacterMade "1"–"4", hides the live gameplay model and plays the matching demo
            // intro. Unlike WaitRunItro, the other demo models are not switched off here. "5" and
            // "6" do nothing in this branch.
            if (GameControl.control.RunPlace == "1")
            {
                if (GameControl.control.CharacterMade == "1")
                {
                    gameHandler.YoshikoDefault.SetActive(false);
                    gameHandler.YoshikoDefaultDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro1");
                }
                if (GameControl.control.CharacterMade == "2")
                {
                    gameHandler.YoshikoSchool.SetActive(false);
                    gameHandler.YoshikoSchoolDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro1");
                }
                if (GameControl.control.CharacterMade == "4")
                {
                    gameHandler.YoshikoHat.SetActive(false);
                    gameHandler.YoshikoHatDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro1");
                }
                if (GameControl.control.CharacterMade == "3")
                {
                    gameHandler.YoshikoHeadphone.SetActive(false);
                    gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro1");
                }
                    

            }

            if (GameControl.control.RunPlace == "2")
            {

                if (GameControl.control.CharacterMade == "1")
                {
                    gameHandler.YoshikoDefault.SetActive(false);
                    gameHandler.YoshikoDefaultDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro2");
                }
                if (GameControl.control.CharacterMade == "2")
                {
                    gameHandler.YoshikoSchool.SetActive(false);
                    gameHandler.YoshikoSchoolDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro2");
                }
                if (GameControl.control.CharacterMade == "4")
                {
                    gameHandler.YoshikoHat.SetActive(false);
                    gameHandler.YoshikoHatDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro2");
                }
                if (GameControl.control.CharacterMade == "3")
                {
                    gameHandler.YoshikoHeadphone.SetActive(false);
                    gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro2");
                }

            }

            if (GameControl.control.RunPlace == "3")
            {

                if (GameControl.control.CharacterMade == "1")
                {
                    gameHandler.YoshikoDefault.SetActive(false);
                    gameHandler.YoshikoDefaultDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoDefaultDemo.Play("YoshikoRunIntro3");
                }
                if (GameControl.control.CharacterMade == "2")
                {
                    gameHandler.YoshikoSchool.SetActive(false);
                    gameHandler.YoshikoSchoolDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoSchoolDemo.Play("YoshikoRunIntro3");
                }
                if (GameControl.control.CharacterMade == "4")
                {
                    gameHandler.YoshikoHat.SetActive(false);
                    gameHandler.YoshikoHatDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHatDemo.Play("YoshikoRunIntro3");
                }
                if (GameControl.control.CharacterMade == "3")
                {
                    gameHandler.YoshikoHeadphone.SetActive(false);
                    gameHandler.YoshikoHeadphoneDemo.gameObject.SetActive(true);
                    gameHandler.YoshikoHeadphoneDemo.Play("YoshikoRunIntro3");
                }

            }
        }
           
            // This is a separate if, not an else. Since RukiSelected is a bool, only one of the
            // two run branches can run.
            if (GameControl.control.ModeSelected == "Run" && RukiSelected == true)
            {
            // "5" handles RunPlaceRiku "1"–"3" explicitly. Any other place skips even hiding Ruki,
            // so the gameplay model stays visible.
            if (GameControl.control.CharacterMade == "5")
            {
                if (GameControl.control.RunPlaceRiku == "1")
                {
                    
                        gameHandler.Ruki.SetActive(false);
                        gameHandler.RukiDefaultDemo.gameObject.SetActive(true);
                        gameHandler.RukiDefaultDemo.Play("RikuRunIntro1");
                   

                }

                if (GameControl.control.RunPlaceRiku == "2")
                {
                    
                        gameHandler.Ruki.SetActive(false);
                        gameHandler.RukiDefaultDemo.gameObject.SetActive(true);
                        gameHandler.RukiDefaultDemo.Play("RikuRunIntro2");
                   

                }

                if (GameControl.control.RunPlaceRiku == "3")
                {
                    
                        gameHandler.Ruki.SetActive(false);
                        gameHandler.RukiDefaultDemo.gameObject.SetActive(true);
                        gameHandler.RukiDefaultDemo.Play("RikuRunIntro3");
                   

                }
            }
            // The clip name is built by concatenation: RunPlaceRiku "2" gives "RikuRunIntro2", the
            // same names "5" uses. Ruki1 is hidden whatever the place holds.
            if (GameControl.control.CharacterMade == "6")
            {
                gameHandler.Ruki1.SetActive(false);
                gameHandler.Ruki1Demo.gameObject.SetActive(true);
                gameHandler.Ruki1Demo.Play("RikuRunIntro" + GameControl.control.RunPlaceRiku);
            }
        }
        // Reached on every path 2.5 s after Restart, including modes and characters that matched
        // no branch above.
        PM.Do = true;


    }
}
