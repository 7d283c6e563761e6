// Stand-in for the ad service's AdsManager, which is not rebuilt: it only prints what was asked of it.
using System;

public enum ReachedPage { Menu, InGame, LevelFail, LevelComplete }

public enum RewardType { Coins, Unlock, WatchVideoForTime, WatchVideoForLife, WatchVideoForResumeUnderWater }

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public class Product
    {
        public string id;
    }

    public float levelFailAdDelay = 0.5f;
    public int promoCoins = 500;
    public Product[] productIds =
    {
        new Product { id = "no_ads" },
        new Product { id = "buy_all_sharks" },
        new Product { id = "unlock_all_sharks" },
    };

    static void Asked(string what) => Console.WriteLine("AdsManager: " + what);

    public void SetStatus(ReachedPage page, int index) => Asked("SetStatus " + page + " " + index);
    public void SetStatusWithDelay(ReachedPage page, float delay, int index) => Asked("SetStatusWithDelay " + page + " " + delay + " " + index);
    public void ShowMoreGames() => Asked("ShowMoreGames");
    public void ShowDialogWithEdittext(string message, string yes, string no) => Asked("ShowDialogWithEdittext " + message + " [" + yes + "] [" + no + "]");
    public void ShowRewardedVideo(RewardType type) => Asked("ShowRewardedVideo " + type);
    public void ShowRateDialog(int level) => Asked("ShowRateDialog " + level);
    public void ShowShareDialog(int level) => Asked("ShowShareDialog " + level);
}
