/*
 * Keeps the level's fail flag, which is cleared on each Awake, and shows the fail board through
 * the player's Controller.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

    public static TimeManager instance;
    public static bool LevelFailed;

    void Awake()
    {
        instance = this;
        // Each level starts not failed.
        LevelFailed = false;
    }

    public void CallLevelFail()
    {
        // Needs Controller's Awake to have run and _levelFail to be wired; activating the board
        // runs its Awake and OnEnable.
        Controller.myScript._levelFail.gameObject.SetActive(true);
    }
}
