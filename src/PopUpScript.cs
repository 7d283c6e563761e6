using UnityEngine;

/// <summary>
/// The revive popup.
/// </summary>
public class PopUpScript : MonoBehaviour {

    public static PopUpScript myScript;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Moves the popup down off the screen.
    /// </summary>
    public void PopUp_Out()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", -1, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
    }
}
