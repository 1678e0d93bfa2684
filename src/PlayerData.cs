/// <summary>
/// Holds a player's daily goal flags, display settings, place values and tutorial states as public
/// fields with starting defaults, marked serializable so they can be saved and restored together.
/// </summary>
[System.Serializable]
internal class PlayerData {
    /// <summary>
    /// Starts empty rather than null, so it is a usable string before any date is stored.
    /// </summary>
    public string LastDate = string.Empty;
    public int FinishedCounter;
    public bool DailyGoalDone;
    public bool DailyGoalCarsDone;

    public bool DailyGoalMotorDone;

    public bool DailyGoalCostumeDone;

    public bool DailyGoalShopDone;

    public bool DailyGoalUnlockCarDone;

    public bool DailyGoalUnlockMotorDone;

    /// <summary>
    /// Settings are kept as text, and these literals are the defaults for a new record.
    /// </summary>
    public string ResSelected = "Normal";

    public string MotionBlurSelected = "On";

    public string HDRSelected = "On";

    public string BrightnessSelected = "Normal";

    public string RunPlace = "2";

    public string RunPlaceRiku = "3";

    public string DrivePlace = "4";

    public string ConstantPromp = string.Empty;

    /// <summary>
    /// Each tutorial field starts as "No".
    /// </summary>
    public string RightTutorial = "No";

    public string RightTutorial1 = "No";

    public string UpTutorial = "No";

    public string DownTutorial = "No";

    public string BalanceTutorial = "No";

    public string SteerTutorial = "No";

    public string DriftTutorial = "No";

    public string SteerDriftTutorial = "No";

    public string EBTutorial = "No";
}
