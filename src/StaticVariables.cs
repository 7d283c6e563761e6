/// <summary>
/// State that outlives a scene: the kill targets, the menu's flags and the level counters.
/// </summary>
public class StaticVariables {

    public static bool sv_gameStarted;
    public static bool sv_noRate;
    public static bool sv_allLevelsUnlocked;
    public static bool sv_allSharksUnlocked;
    public static int sv_showShark;

    /// <summary>
    /// The menu opens the shark selection when this is "SharkSelection".
    /// </summary>
    public static string _goToMenu = "";
    public static int _sharkSelected;

    public static int _presentKillTask;
    public static bool _retryMission;
    /// <summary>
    /// The first roll, Random.Range(1, 2), gives a target of 1.
    /// </summary>
    public static int _limitInc = 2;

    public static int _currentLevel, _nextLevel;
    public static int MyCurrentLevelNumber;
    public static int _lvl1played, _lvl2played, _lvl3played, _lvl4played, _lvl5played;
}
