using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class AchievementUnlocker : MonoBehaviour {
    public static AchievementUnlocker myScript;
	void Awake () {
        // The most recently awakened instance is the one reachable through myScript.
        myScript = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void CheckAch_Unlock()
    {
    }
}
