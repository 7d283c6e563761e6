/// <summary>
/// PlayerPrefs key names.
/// </summary>
public class SharkGameEnum {

    public const string _inGameCash = "InGameCash";
    public const string _ratedGame = "RatedGame";
    public const string _noOfOpen = "NoOfOpen";
    /// <summary>
    /// The number of levels unlocked, which LevelSelection reads as "LevelsUnlocked".
    /// </summary>
    public const string _islandUnlocked = "LevelsUnlocked";
    /// <summary>
    /// 1 once the shark is bought: sharks 2 to 5.
    /// </summary>
    public static readonly string[] _sharkBought = { "SharkBought2", "SharkBought3", "SharkBought4", "SharkBought5" };
}
