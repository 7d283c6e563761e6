using UnityEngine;

/// <summary>
/// Hides its object, such as the unlock-all offer, once every shark is bought.
/// </summary>
public class HideWhenUnlocked : MonoBehaviour {

    public void UnlockCheck()
    {
        foreach (string shark in SharkGameEnum._sharkBought)
        {
            if (PlayerPrefs.GetInt(shark) != 1)
            {
                return;
            }
        }
        gameObject.SetActive(false);
    }
}
