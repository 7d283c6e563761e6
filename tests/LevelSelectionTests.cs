/*
 * Drives the level picker, the loading step and the level-complete board through clicks at fixed
 * screen pixels, checking scene changes, page positions, lock textures and the PlayerPrefs these
 * scenes read and write. Each test starts from the empty prefs that GameTest sets up, so any
 * unlock or score a test needs is stored before its first load.
 */
using UnityEngine;
using Xunit;

/// <summary>LevelSelection, Loading and LevelComplete, clicked at their buttons' pixels.</summary>
public class LevelSelectionTests : GameTest
{
    /// <summary>
    /// Pixel clicks on the picker's selector and its two arrows, kept as constants because the
    /// tests send them many times.
    /// </summary>
    const string Selector = "click 640 400", Next = "click 1210 380", Previous = "click 50 380";

    [Fact]
    public void BackOpensTheSharkSelectionAndAnUnlockedLevelIsEnteredThroughLoading()
    {
        // With three levels unlocked, two steps right from the first level reach Level3, which
        // must show no lock.
        PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, 3);
        Run("load LevelSelection", "click 60 720", "wait 1.5");
        Assert.Equal("SharkMenu", Scene);
        Assert.Equal(0, Obj("SharkSelectionPage").transform.position.x);

        Run("press MenuManager.LevelSelectionButton", Next, Next, "wait 2");
        Assert.Equal(20, Obj("Camera").transform.position.x, 0);
        Assert.False(Get<GUITexture>("LevelLock").enabled);
        Run(Selector);
        Assert.Equal("Level3", Loading.LevelToGo);
        Assert.Equal("Level3", Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void BrowsingStopsAtTheEndsAndLevelsAboveTheUnlockedAreLocked()
    {
        // Stepping left twice from the start leaves the first level shown: its arrow hides, it has
        // no lock, and Continue sits at half alpha.
        Run("load LevelSelection", Previous, Previous);
        Assert.False(Get<GUITexture>("Previous").enabled);
        Assert.False(Get<GUITexture>("LevelLock").enabled);
        Assert.Equal(0.5f, Get<GUITexture>("Continue").color.a);

        Run(Next);
        Assert.True(Get<GUITexture>("LevelLock").enabled);
        Assert.Equal(0.2f, Get<GUITexture>("Continue").color.a);
        // Fifteen more steps from Level2 are enough to reach the end of the list, where the right
        // arrow hides.
        for (int i = 0; i < 15; i++) Run(Next);
        Assert.False(Get<GUITexture>("Next").enabled);
        Run(Previous);
        Assert.True(Get<GUITexture>("Next").enabled);
        // Selecting a locked level keeps the picker open.
        Run(Selector);
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void LevelCompleteShowsTheScoresAndNextGoesIntoTheNextLevel()
    {
        PlayerPrefs.SetInt("Level", 4);
        PlayerPrefs.SetInt("LevelScore", 300);
        PlayerPrefs.SetInt("TotalScore", 1000);
        Run("load LevelComplete", "wait 1");
        // The bonus is what the board added over the stored 1000 total plus the 300 level score;
        // either of two amounts is accepted.
        int total = PlayerPrefs.GetInt("TotalScore"), bonus = total - 1300;
        Assert.Contains(bonus, new[] { 160, 200 });
        Assert.Equal("Bonus           : " + bonus, Get<GUIText>("Bonus").text);
        Assert.Equal("Total Score   : " + total, Get<GUIText>("TotalScore").text);
        Assert.Equal("Level Score  : 300", Get<GUIText>("LevelScore").text);

        Run("click 677 222");
        Assert.Equal("Level5", Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void LevelCompleteReplaysGoesHomeAndShowsLeaderboardAndAchievements()
    {
        PlayerPrefs.SetInt("Level", 4);
        Run("load LevelComplete", "wait 1");
        Assert.Contains("ShowLeaderBoard", Run("click 100 700"));
        Assert.Contains("ShowAcheivements", Run("click 1180 700"));
        Run("click 490 200");
        Assert.Equal("Level4", Scene);
        Run("load LevelComplete", "wait 1", "click 300 200");
        Assert.Equal("SharkMenu", Scene);
    }
}
