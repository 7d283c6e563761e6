using UnityEngine;

/// <summary>
/// A page of the GUI: on screen at x = 0, off screen one screen width to the right.
/// </summary>
public class UIparent : MonoBehaviour {

    public void MoveInGUI()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
    }

    public void MoveOutGUI()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", 1, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
    }
}
