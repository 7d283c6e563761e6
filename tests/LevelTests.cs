/*
 * Plays the level scenes through commands and the Gameplay and GameManager hooks, checking the
 * kill-target roll, win payouts, the quit, fail, revive and rate popups, and player movement.
 * FreshTarget seeds the static target state that a level reads when it loads. Win skips the kills
 * by setting the finished count straight to the level's target, so tests reach the win board
 * without playing.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    const string Retry = "click 677 340", FailHome = "click 360 300", FailMoreGames = "click 1000 300";

    static GameManager Level => Get<GameManager>("GameManager");

    /// <summary>Counts the kills up to the target, as the gameplay scripts do, and waits past the win.</summary>
    string Win()
    {
        // A finished count equal to the target is enough for the level to register the win; the
        // wait lets the delayed win steps run.
        GameManager.TargetsFinished = Level.LevelTarget;
        return Run("wait 1.2");
    }

    /// <summary>
    /// Seeds the previous target and the roll limit and clears the retry flag, so the next load
    /// draws a new target instead of reusing the last one.
    /// </summary>
    static void FreshTarget(int last, int limit)
    {
        StaticVariables._presentKillTask = last;
        StaticVariables._limitInc = limit;
        StaticVariables._retryMission = false;
    }

    [Fact]
    public void StartRollsTheTargetShowsTheCounterAndStoresTheLevel()
    {
        FreshTarget(4, 9);
        Run("load Level3");
        // With last 4 and limit 9, the roll lands in 4 to 8, the limit rises to 10 and the drawn
        // target becomes the new last one.
        Assert.InRange(Level.LevelTarget, 4, 8);
        Assert.Equal(10, StaticVariables._limitInc);
        Assert.Equal(Level.LevelTarget, StaticVariables._presentKillTask);
        Assert.Equal("0/" + Level.LevelTarget, Get<GUIText>("CounterText").text);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void TargetRollStartsAgainFromThreeAfterTwelve()
    {
        FreshTarget(12, 12);
        Run("load Level3");
        // Once the previous target reaches 12, the roll falls back to a range from 3 to 11.
        Assert.InRange(Level.LevelTarget, 3, 11);
    }

    [Fact]
    public void WinUnlocksTheNextLevelAndPaysBonusTotalAndCash()
    {
        // Last 2 and limit 3 leave a roll range of exactly 2, so two kills win.
        FreshTarget(2, 3);
        PlayerPrefs.SetInt("LevelScore", 700);
        PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 100);
        PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 2);
        Run("load Level3", "press Gameplay.Kill");
        Assert.False(Get<AudioSource>("WinMusic").isPlaying);
        string printed = Run("press Gameplay.Kill");
        Assert.True(Get<AudioSource>("WinMusic").isPlaying);
        // The unlock is not written at the winning kill itself, only after the win delay.
        Assert.Equal(2, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));

        printed += Run("wait 1.1");
        Assert.Equal(4, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
        // Cash goes from 100 to 850 because a level score of 700 pays 750.
        Assert.Equal(850, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
        Assert.Contains(Level.Bonus, new[] { 120, 150 });
        Assert.Equal(700 + Level.Bonus, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal((700 + Level.Bonus).ToString(), Get<GUIText>("WinTotalScore").text);
        Assert.False(Obj("Controlls").activeSelf);
        Assert.Contains("SetStatusWithDelay LevelComplete", printed);
        Assert.Contains("ShowRateDialog", printed);
        Assert.Contains("ShowShareDialog", printed);
        Run("wait 1");
        Assert.Equal(0, Obj("LevelWinPage").transform.position.x);
        Run("press Gameplay.SeeTask", "key Escape");
        Assert.False(Obj("QuitPopup").activeSelf);
    }

    /// <summary>
    /// Each tier pays from its lower bound: below 500 pays 500, 500 to 999 pays 750, 1000 to 1999
    /// pays 900, 2000 to 2999 pays 1000, and 3000 pays 1250. Cash starts at 0 from the cleared
    /// prefs.
    /// </summary>
    [Theory]
    [InlineData(499, 500)]
    [InlineData(500, 750)]
    [InlineData(999, 750)]
    [InlineData(1000, 900)]
    [InlineData(1999, 900)]
    [InlineData(2000, 1000)]
    [InlineData(2999, 1000)]
    [InlineData(3000, 1250)]
    public void CashTiersChangeAtTheirBoundaries(int levelScore, int cash)
    {
        PlayerPrefs.SetInt("LevelScore", levelScore);
        Run("load Level1");
        Win();
        Assert.Equal(cash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
    }

    [Fact]
    public void EscapeOpensTheQuitPopupOnceTheTaskIsSeenAndYesFails()
    {
        // Escape does nothing until the task has been seen.
        Run("load Level2", "key Escape");
        Assert.False(Obj("QuitPopup").activeSelf);
        Run("press Gameplay.SeeTask", "key Escape");
        Assert.True(Obj("QuitPopup").activeSelf);
        // While the popup is open the game is paused with a time scale of 0.
        Assert.Equal(0, Time.timeScale);

        Run("press GameManager.NoQuitLevel");
        Assert.False(Obj("QuitPopup").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Obj("Controlls").activeSelf);

        Run("key Escape", "press GameManager.YesQuitLevel");
        Assert.True(TimeManager.LevelFailed);
        Assert.True(Obj("LevelFail").activeSelf);
        Assert.True(Get<AudioSource>("LevelFailMusic").isPlaying);
        Assert.Equal(1, Time.timeScale);
        // Once the level has failed, Escape no longer opens the popup.
        Run("key Escape");
        Assert.False(Obj("QuitPopup").activeSelf);
    }

    [Fact]
    public void FailBoardRetriesTheSameTargetAndGoesHomeOrToMoreGames()
    {
        FreshTarget(3, 8);
        Run("load Level2");
        // Kept so the retry can be checked against the same target and limit rather than a new
        // roll.
        int target = Level.LevelTarget, limit = StaticVariables._limitInc;
        Run("press GameManager.QuitLevelPopUp", "press GameManager.YesQuitLevel", "wait 1");
        Assert.Contains("ShowMoreGames", Run(FailMoreGames));

        Run(Retry);
        Assert.Equal("Level2", Scene);
        Assert.False(Obj("LevelFail").activeSelf);
        Assert.Equal(target, Level.LevelTarget);
        Assert.Equal(limit, StaticVariables._limitInc);
        Assert.False(StaticVariables._retryMission);

        Run("press GameManager.QuitLevelPopUp", "press GameManager.YesQuitLevel", "wait 1", FailHome);
        Assert.Equal("SharkMenu", Scene);
    }

    [Fact]
    public void RevivePopupGivesHealthForTheVideoAndFailsWhenRefused()
    {
        Run("load Level2");
        // The popup is put on screen by hand, and each answer is expected to drop it to y -1.
        Obj("RevivePopup").transform.position = new Vector3(0.25f, 0.25f, 0);
        // Zero health is the state the revive answers act on; the video adds 25 and keeps the
        // level going.
        Controller.Health = 0;
        Run("press GameManager.VideoSucceseGiveHealth", "wait 1");
        Assert.Equal(25, Controller.Health);
        Assert.Equal(-1, Obj("RevivePopup").transform.position.y);
        Assert.False(TimeManager.LevelFailed);

        Obj("RevivePopup").transform.position = new Vector3(0.25f, 0.25f, 0);
        Run("press GameManager.Call_LFRjectedVideo", "wait 1");
        Assert.True(TimeManager.LevelFailed);
        Assert.True(Obj("LevelFail").activeSelf);
        Assert.Equal(-1, Obj("RevivePopup").transform.position.y);
    }

    [Fact]
    public void RatePopupInTheLevelRecordsTheAnswer()
    {
        Run("load Level2");
        foreach (string answer in new[] { "RateLater", "RateNo", "RateNow" })
        {
            Run("press GameManager.RatePopUp");
            Assert.True(Obj("RatePopup").activeSelf);
            Run("press GameManager." + answer);
            Assert.False(Obj("RatePopup").activeSelf);
        }
        // After all three answers, both the no-rate flag and the stored rated answer are set.
        Assert.True(StaticVariables.sv_noRate);
        Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
    }

    [Fact]
    public void PlayerMovesJumpsAndLandsAgain()
    {
        Run("load Level1", "press Gameplay.Move 1", "press Gameplay.Jump", "wait 0.2");
        Transform player = Obj("Player").transform;
        // After 0.2 seconds the jump has lifted the player above 0.5 and the move has pushed it
        // right.
        Assert.True(player.position.y > 0.5f);
        float x = player.position.x;
        Assert.True(x > 0);
        Run("wait 1.5");
        // Landing brings y back to exactly 0 while the player keeps moving right.
        Assert.Equal(0, player.position.y);
        Assert.True(player.position.x > x);
    }

    [Fact]
    public void IntroSceneStoresNoLevelAndShowsTheWinText()
    {
        PlayerPrefs.SetInt("Level", 7);
        Run("load IntroScene");
        // The intro scene forces shark 1 and leaves the stored level of 7 as it was.
        Assert.Equal(1, StaticVariables._sharkSelected);
        Assert.False(Obj("WinText").activeSelf);
        Win();
        Run("wait 1");
        Assert.True(Obj("WinText").activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void NextLevelAfterAWinCanBeFailedAndWonAgain()
    {
        Run("load Level1");
        Win();
        Run("load LevelComplete", "wait 1", "click 677 222");
        Assert.Equal("Level2", Scene);
        // The counter starts again at zero for the new level's target.
        Assert.Equal("0/" + Level.LevelTarget, Get<GUIText>("CounterText").text);

        Run("press GameManager.QuitLevelPopUp", "press GameManager.YesQuitLevel", "wait 1", Retry);
        Assert.Contains("Level Complete", Win());
        // Winning Level2 unlocks up to 3, one past the level, just as Level3's win unlocks 4.
        Assert.Equal(3, PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked));
    }
}
