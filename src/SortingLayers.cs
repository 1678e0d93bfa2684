using UnityEngine;

//TextMesh componient
[ExecuteInEditMode]
public class SortingLayers : MonoBehaviour
{
    private MyCharacterController CC; //ref to the character controller script

    public bool DoEBCount;          // turn on if you want to show EB count only
    public bool DoDroneCount;          // turn on if you want to show Drone count only
    public bool DoGemCount;          // turn on if you want to show Total Gem count only
    public bool DoCoinCount;         // turn on if you want to show earned Coin count only
    public bool DoTotalCoinCount;    //turn on if you want to show TOTAL coin count  //Start Scene only
    public bool DoMeters;               // turn on if you want to show Meters score
    public bool DoXp;                   // turn on if you want to show Score XP
    public bool DoHighScore;            //Start scene ONLY- turn this on if you want to show High Score only
    public bool DoDistance;             //Start scene ONLY- turn this on if you want to show distance traveled in meters

    public TextMesh RefMeters;          // Ref to the meters text object for the win screen meterscount value
    public TextMesh BonusGem;
    public TextMesh BonusEB;

    private PauseMenu PM;
    private TextMesh TM;                // refernce to win screen text mesh objects

    public bool FirstScene;             //check on this if the sceneis a start screen so we Dont load the game pauseoptions as it is not part of scene

    // created public variable for in the editor
    public string layerToPushTo = "Text";
    // Use this for initialization
    void Start()
    {
        // The pause menu is only looked up outside the start scene. Calculate reads PM, so it must
        // only be called when FirstScene is false.
        if (FirstScene == false)
        {
            PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>(); //ref to the pause scroes
        }

        TM = GetComponent<TextMesh>();                  //ref to self text mesh objects  
        // ExecuteInEditMode makes this run in the editor too, so the scene view shows the layer
        // set here.
        GetComponent<Renderer>().sortingLayerName = layerToPushTo;


        // Only the EB count is filled in at start. Every other value waits for Calculate.
        if (DoEBCount == true)
        {
            TM.text = GameControl.control.EBCounter.ToString();
        }
    }




    // The calculations run after the endpoint is reached
    public void Calculate()
    {
        // Does nothing until the end point is reached. Several flags can be on at once, and each
        // writes the same text, so the last enabled branch below wins.
        if (PM.EndPointReached == true)
        {
            if (DoEBCount == true)
            {

                TM.text = GameControl.control.EBCounter.ToString();
            }


            if (DoDroneCount == true)
            {

                TM.text = GameControl.control.DroneCounter.ToString();
            }


            if (DoGemCount == true)
            {

                TM.text = GameControl.control.TotalGems.ToString();
            }


            if (DoCoinCount == true)
            {
                TM.text = PM.EarnedCoinCount.ToString();        // ref to the Earned coincount variable in the pause menu
            }


            // RefMeters is optional. When it is unset, the meters text keeps its old value.
            if (DoMeters == true && RefMeters != null)
            {
                TM.text = (RefMeters.text);                        //ref to the main counter
            }


            if (DoXp == true)
            {
                //RUN
                if (GameControl.control.ModeSelected == "Run")
                {
                    TM.text = PM.RunXpCount.ToString();             //ref to the run xp count variable in the pause menu
                }
                //DRIVE
                if (GameControl.control.ModeSelected == "Drive")
                {
                    TM.text = PM.CarXpSum.ToString();               //ref to the running sum variable in the pause menu
                }

                if (GameControl.control.ModeSelected == "Ride")
                {
                    TM.text = PM.CarXpSum.ToString();               //ref to the running sum variable in the pause menu
                }

            }

            if (DoDistance == true)     //creates the distance
            {
                TM.text = PM.MetersCounter.text;
            }

            if (DoTotalCoinCount == true)
            {
                TM.text = GameControl.control.TotalCoins.ToString();
            }

            if (DoHighScore == true)            //Will run high score scene for the relevant high score- is used for a start scene only
            {
               //_______________RUN       
                if (GameControl.control.ModeSelected == "Run")      //if there has been a valid run, calc the high score for the start screen
                {
                    // The score is XP per second of run time, scaled by 108. For example, 500 XP
                    // over 2 min 30 s gives 500 / 150 * 108 = 360.
                    float Run = PM.RunXpCount / ((PM.minutes * 60f) + PM.seconds) * 108f;
                    // if the NEW high score is greater than the earlier high score... there is a new score added on
                    if ((int)Run > GameControl.control.RunHighScore)
                    {
                        TM.text = "New " + ((int)Run).ToString();
                        //check to see this isnt the first run (with a high score)
                        if (GameControl.control.RunHighScore > 10)
                        {
                            BonusEB.text = "3";
                            BonusGem.text = "2";
                            GameControl.control.EBCounter = GameControl.control.EBCounter + 3;
                            GameControl.control.TotalGems = GameControl.control.TotalGems + 2;

                        }
                        if (GameControl.control.RunHighScore <= 10)
                        {
                            BonusEB.text = "0";
                            BonusGem.text = "0";
                        }

                        // The achievement flag flips once, and only when an earlier score above 10
                        // is beaten.
                        if (GameControl.control.ScoreDefeated == "No" && GameControl.control.RunHighScore > 10)
                        {
                            GameControl.control.ScoreDefeated = ("Yes");   //the achievement is won, the flag is turned yes    
                        }
                        // This is stored last because the bonus and achievement checks above must
                        // see the old score. The value is truncated to a whole number.
                        GameControl.control.RunHighScore = (int)Run;    //sets the new high score
                    }


                    // This cannot fire after a new score is stored, since the stored value is Run
                    // truncated. A tie in whole numbers matches neither branch and leaves the texts
                    // unchanged.
                    if (Run < GameControl.control.RunHighScore)         //else it's lower than the last high score (repeated run)
                    {
                        TM.text = GameControl.control.RunHighScore.ToString();
                        BonusEB.text = "0";
                        BonusGem.text = "0";
                    }
                }
               //_________________DRIVE
                if (GameControl.control.ModeSelected == "Drive")              // same story- resets scores if not a new high score
                {
                    // Drive scales XP per second by 128 instead of 108. Otherwise it follows the
                    // same rules as Run.
                    float Drive = PM.CarXpSum / ((PM.minutes * 60f) + PM.seconds) * 128f;
                    if ((int)Drive > GameControl.control.CarHighScore) {
                        TM.text = "New " + ((int)Drive).ToString();             //new high score
                        if (GameControl.control.CarHighScore > 10)
                        {
                            BonusEB.text = "3";
                            BonusGem.text = "2";
                            GameControl.control.EBCounter = GameControl.control.EBCounter + 3;
                            GameControl.control.TotalGems = GameControl.control.TotalGems + 2;

                        }
                        if (GameControl.control.CarHighScore <= 10)
                        {
                            BonusEB.text = "0";
                            BonusGem.text = "0";
                        }
                        if (GameControl.control.ScoreDefeated == "No" && GameControl.control.CarHighScore > 10)
                        {
                            GameControl.control.ScoreDefeated = ("Yes");   //the achievement is won, the flag is turned yes    
                        }
                        GameControl.control.CarHighScore = (int)Drive;      //set new high score
                    }

                    if (Drive < GameControl.control.CarHighScore)
                    {
                        TM.text = GameControl.control.CarHighScore.ToString();  //set the current highscore
                        BonusEB.text = "0";
                        BonusGem.text = "0";
                    }
                }

               //_____________________Ride
                if (GameControl.control.ModeSelected == "Ride")              // same story- resets scores if not a new high score
                {
                    // Ride reuses the car XP sum and the 128 scale but keeps its own high score.
                    float Ride = PM.CarXpSum / ((PM.minutes * 60f) + PM.seconds) * 128f;
                    if ((int)Ride > GameControl.control.RideHighScore)
                    {
                        TM.text = "New " + ((int)Ride).ToString();             //new high score
                        if (GameControl.control.RideHighScore > 10)
                        {
                            BonusEB.text = "3";
                            BonusGem.text = "2";
                            GameControl.control.EBCounter = GameControl.control.EBCounter + 3;
                            GameControl.control.TotalGems = GameControl.control.TotalGems + 2;

                        }
                        if (GameControl.control.RideHighScore <= 10)
                        {
                            BonusEB.text = "0";
                            BonusGem.text = "0";
                        }
                        if (GameControl.control.ScoreDefeated == "No" && GameControl.control.RideHighScore > 10)
                        {
                            GameControl.control.ScoreDefeated = ("Yes");   //the achievement is won, the flag is turned yes    
                        }
                        GameControl.control.RideHighScore = (int)Ride;      //set new high score
                    }

                    if (Ride < GameControl.control.RideHighScore)
                    {
                        TM.text = GameControl.control.RideHighScore.ToString();  //set the current highscore
                        BonusEB.text = "0";
                        BonusGem.text = "0";
                    }
                }
               //________Set total high score
                GameControl.control.TotalHighScore = ((GameControl.control.CarHighScore + GameControl.control.RideHighScore + GameControl.control.RunHighScore) / 3);
                // The total is the mean of the three mode scores, so 300, 360 and 420 give 360. It
                // is posted every time this runs, whether or not there is a new score.
                GameControl.control.ReportScore(GameControl.control.TotalHighScore, "LEADERBOARD_ID_PLACEHOLDER");
            }

       }
    }

}
