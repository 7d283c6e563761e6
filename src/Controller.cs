using UnityEngine;

/// <summary>
/// The player's script, as far as the level's other scripts use it.
/// </summary>
public class Controller : MonoBehaviour {

    public static Controller myScript;
    public static bool sb_taskSeen;
    public static int Health;
    public LevelFail _levelFail;
    public bool Is_OnlyOnce;

    void Awake()
    {
        myScript = this;
    }
}
