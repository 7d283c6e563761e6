using UnityEngine;

/// <summary>
/// The loading screen: loads the scene that LevelToGo names.
/// </summary>
public class Loading : MonoBehaviour {

    public static string LevelToGo;
    public static bool intoGame;

    void Start()
    {
        Application.LoadLevel(LevelToGo);
    }
}
