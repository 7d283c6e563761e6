/*
 * Routes UI button presses to platform services (sign-in, achievements, leaderboards, sharing,
 * ads, purchases and rewarded videos), mostly by forwarding to a handler's static Instance. Awake
 * stores the component in the static myScript so other scripts can reach it without a lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnAct_AdsRelated : MonoBehaviour {
    public static BtnAct_AdsRelated myScript;
    void Awake()
    {
        myScript = this;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Acts as a toggle: a signed-in player is logged out, anyone else goes through authentication
    /// with SignInEvent.None.
    /// </summary>
    public void Call_Authenticate()
    {
        if (PlayGameServicesHandler.Instance.IsSignedIn())
        {
            PlayGameServicesHandler.Instance.Logout();
        }
        else
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
        }
    }
    public void Call_Share()
    {
        FacebookHandler.Instance.Share(true);
    }
    public void Call_MoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
        print("MG Here");
    }
    public void Call_Like()
    {
        Application.OpenURL("https://social.example/studio/");
        print("Like Here");
    }
    public void Call_FbShare()
    {
        FacebookHandler.Instance.Share(true);
        print("Fb Share Here");
    }
    public void Call_Feedback()
    {
        print("Feed Back Here");
    }

    public void Call_AchShow()
    {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }
    public void Call_LbShow()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }
    public void Call_Promo()
    {
        // The prompt is built from the current promoCoins value, so 50 gives "Enter Promo Code And
        // Get 50 Coins".
        AdsManager.Instance.ShowDialogWithEdittext("Enter Promo Code And Get "+AdsManager.Instance.promoCoins+" Coins","Yes","Cancel");
    }

    public void Puchase_Check(int Count)
    {
        // Count goes straight through as the product index Purchaser buys.
        Purchaser.Instance.BuyProductID(Count);
    }

    public void Call_FBWithOutId()
    {
    }

    public void Call_RewardVideo(int Count)
    {
        Debug.Log("Video Count " + Count);
        // Maps the button's integer to a reward kind, from 0 for coins up to 4 for resuming
        // underwater; any other value shows no video.
        switch (Count)
        {
            case 0:
                AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
                break;
            case 1:
                AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
                break;
            case 2:
                AdsManager.Instance.ShowRewardedVideo(RewardType.WatchVideoForTime);
                break;
            case 3:
                AdsManager.Instance.ShowRewardedVideo(RewardType.WatchVideoForLife);
                break;
            case 4:
                AdsManager.Instance.ShowRewardedVideo(RewardType.WatchVideoForResumeUnderWater);
                break;
        }
    }

}
