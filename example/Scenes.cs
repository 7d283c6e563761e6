/*
 * Builds every scene in code for Host. Register maps each scene name to a builder, and Host.Load
 * runs that builder and then wakes the active behaviours, so every field wired here is set before
 * any Awake or OnEnable runs. Obj, Add, Label and WithRenderer each make an object at a
 * screen-fraction position. GameObject's constructor adds each object to Host's list, so whatever
 * a builder makes belongs to the scene being loaded. IntroScene and the fifteen levels share one
 * builder and so hold the same objects.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes, built in code as engine scenes are not written: each builder makes the objects that one
/// scene holds and wires the fields that its scripts use. Positions are screen fractions.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register("SharkMenu", SharkMenu);
        Host.Register("LevelSelection", LevelSelection);
        // The loading scene holds only a Loading script, whose Start asks for the scene named in
        // Loading.LevelToGo.
        Host.Register("Loading", () => Add<Loading>("Loading"));
        Host.Register("LevelComplete", LevelComplete);
        Host.Register("IntroScene", Level);
        // Level1 to Level15 reuse IntroScene's builder; Register assigns by key, so registering a
        // name again would replace its builder.
        for (int i = 1; i <= 15; i++) Host.Register("Level" + i, Level);
    }

    /// <summary>
    /// SetActive(false) runs while Host is not live, so it only clears the flag: an inactive
    /// object's scripts get no Awake until something activates it later.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Each call makes a new object, so each component here sits alone on its own object; the
    /// player in Level is the only object given several.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, bool active = true) where T : Component, new() =>
        Obj(name, x, y, active).AddComponent<T>();

    static GUIText Label(string name, float x = 0, float y = 0, string text = "")
    {
        GUIText label = Add<GUIText>(name, x, y);
        label.text = text;
        return label;
    }

    static GameObject WithRenderer(string name)
    {
        GameObject o = Obj(name);
        o.AddComponent<Renderer>();
        return o;
    }

    /// <summary>
    /// Calls make with 1 to 5, not 0 to 4, so Five(i =&gt; Obj("Shark" + i)) names Shark1 to
    /// Shark5, with all[0] holding Shark1.
    /// </summary>
    static T[] Five<T>(Func<int, T> make)
    {
        T[] all = new T[5];
        for (int i = 0; i < 5; i++) all[i] = make(i + 1);
        return all;
    }

    /// <summary>Pages and popups start off screen, one screen width to the right.</summary>
    static UIparent Page(string name) => Add<UIparent>(name, 1);

    /// <summary>
    /// Wires each MenuManager field to an object of its own; every page starts one screen width to
    /// the right, and the shark offer and rate popups start inactive.
    /// </summary>
    static void SharkMenu()
    {
        Add<BtnAct_AdsRelated>("AdsButtons");
        Add<AchievementUnlocker>("Achievements");
        MenuManager m = Add<MenuManager>("MenuManager");
        m._bubblePanel = WithRenderer("BubblePanel");
        m._underWaterShark = Obj("UnderWaterShark", -63);
        m._prevBtn = Obj("PrevShark");
        m._nextBtn = Obj("NextShark");
        m._skarkPlayer = Five(i => Obj("Shark" + i, -63));
        m._sharkVisible = Five(i => WithRenderer("SharkBody" + i));
        m._sharkTeeth = Five(i => Obj("SharkTeeth" + i));
        m._menuPage = Page("MenuPage");
        m._settingsPage = Page("SettingsPage");
        m._playGame = Page("PlayPage");
        m._storePage = Page("StorePage");
        m._sharkDisplay = Page("SharkDisplayPage");
        m._sharkSelection = Page("SharkSelectionPage");
        // The five shark pages are made in one call and then handed out in order to the fields for
        // sharks 1 to 5.
        UIparent[] sharkPages = Five(i => Page("Shark" + i + "Page"));
        m._shark1 = sharkPages[0];
        m._shark2 = sharkPages[1];
        m._shark3 = sharkPages[2];
        m._shark4 = sharkPages[3];
        m._shark5 = sharkPages[4];
        m._cashText = Label("Cash", 0.8f, 0.9f);
        m._shark2Price = Label("Shark2Price", 0.4f, 0.2f, "5000");
        m._shark3Price = Label("Shark3Price", 0.4f, 0.2f, "10000");
        m._shark4Price = Label("Shark4Price", 0.4f, 0.2f, "15000");
        m._shark5Price = Label("Shark5Price", 0.4f, 0.2f, "20000");
        m._sharkBougt = Add<GUITexture>("SharkBoughtPopup", 0.3f, 0.4f);
        m._notEnoughMoney = Add<GUITexture>("NotEnoughMoneyPopup", 0.3f, 0.4f);
        m.buy1 = Add<GUITexture>("BuyShark2", 0.45f, 0.1f);
        m.buy2 = Add<GUITexture>("BuyShark3", 0.45f, 0.1f);
        m.buy3 = Add<GUITexture>("BuyShark4", 0.45f, 0.1f);
        m.buy4 = Add<GUITexture>("BuyShark5", 0.45f, 0.1f);
        m._shark2Bubble = Add<GUITexture>("Shark2Bubble", 0.4f, 0.15f);
        m._shark3Bubble = Add<GUITexture>("Shark3Bubble", 0.4f, 0.15f);
        m._shark4Bubble = Add<GUITexture>("Shark4Bubble", 0.4f, 0.15f);
        m._shark5Bubble = Add<GUITexture>("Shark5Bubble", 0.4f, 0.15f);
        m._lock = Add<GUITexture>("SharkLock", 0.45f, 0.45f);
        m._menuTitle = Add<GUITexture>("MenuTitle", 0.2f, 0.75f);
        m._menuBubble = Add<GUITexture>("MenuBubble", 0.1f, 0.1f);
        m.mg_showSharkBuy = Obj("SharkOfferPopup", 0.25f, 0.25f, false);
        m.mg_showRateMe = Obj("RatePopup", 0.25f, 0.25f, false);
        m.Panel_BuyShark2 = Obj("BuyShark2Panel", 1500);
        // This offer hides itself only when its UnlockCheck finds all four SharkBought prefs equal
        // to 1; until UnlockCheck is called, it stays shown.
        m.mscript_checkSharks = Add<HideWhenUnlocked>("UnlockAllSharksOffer", 0.7f, 0.1f);
        m.NoAdsText = Label("NoAdsPrice", 1, 0.6f);
        m.BuyAllsharksText = Label("BuyAllSharksPrice", 1, 0.5f);
        m.UnlockAllSharkText = Label("UnlockAllSharksPrice", 1, 0.4f);
        m.Btn_VideoInStore = Obj("StoreVideoButton", 0.8f, 0.2f);
        m.Btn_Video = Obj("VideoButton", 0.8f, 0.2f);
        m.Text_5Video = Add<UnityEngine.UI.Text>("VideoCounter", 0.7f, 0.3f);
    }

    /// <summary>The script moves the camera; its buttons lie apart, the selector in the middle.</summary>
    static void LevelSelection()
    {
        LevelSelection s = Add<LevelSelection>("Camera");
        // L must already hold at least 15 slots, or this throws; the waypoints lie 10 apart on x,
        // Waypoint1 at 0 and Waypoint15 at 140, in level order.
        for (int i = 0; i < 15; i++) s.L[i] = Obj("Waypoint" + (i + 1), 10 * i).transform;
        s.HiddenSelector = Add<GUITexture>("Selector", 0.1875f, 0.2f);
        s.PrevButton = Add<GUITexture>("Previous", 0.02f, 0.45f);
        s.NextButton = Add<GUITexture>("Next", 0.93f, 0.45f);
        s.Back = Add<GUITexture>("Back", 0.02f, 0.85f);
        s.Continue = Add<GUITexture>("Continue", 0.35f, 0.02f);
        s.Title = Add<GUITexture>("Title", 0.3f, 0.85f);
        s.LevelLock = Add<GUITexture>("LevelLock", 0.45f, 0.4f);
        Add<BtnAct_AdsRelated>("AdsButtons");
    }

    /// <summary>The board, the texts and the buttons wait below the screen until they slide in.</summary>
    static void LevelComplete()
    {
        LevelComplete c = Add<LevelComplete>("LevelComplete");
        c.Board = Add<GUITexture>("Board", 0.2f, -1);
        c.Title = Add<GUITexture>("Title", 0.25f, -1);
        c.Home = Add<GUITexture>("Home", 0.205f, -1);
        c.Replay = Add<GUITexture>("Replay", 0.35f, -1);
        c.NextButton = Add<GUITexture>("Next", 0.48f, -1);
        c.Share = Add<GUITexture>("Share", 0.65f, -1);
        c.MGames = Add<GUITexture>("MoreGames", 0.79f, -1);
        c.LBoard = Add<GUITexture>("Leaderboard", 0.05f, -1);
        c.Achieve = Add<GUITexture>("Achievements", 0.89f, -1);
        c.ScoreText = Label("LevelScore", 0.3f, -1);
        c.BonusScore = Label("Bonus", 0.3f, -1);
        c.TotalScore = Label("TotalScore", 0.3f, -1);
    }

    /// <summary>Level1 to Level15 and IntroScene.</summary>
    static void Level()
    {
        GameManager g = Add<GameManager>("GameManager");
        // FindGameObjectWithTag matches these tags, so the rate popup is found as RatePop and each
        // music source by its own name used as tag.
        Obj("RatePopup", 0.25f, 0.25f).tag = "RatePop";
        foreach (string music in new[] { "PeopleScream", "LevelFailMusic", "WinMusic" })
            Add<AudioSource>(music).gameObject.tag = music;
        // These HUD objects carry no scripts; they are only named and placed, so that
        // GameObject.Find can reach them while they are active.
        Obj("HealthBarObjs", 0.02f, 0.95f);
        Obj("Controlls", 0, 0.05f);
        Label("CounterText", 0.9f, 0.95f);
        Label("ScoreHUD", 0.5f, 0.95f);
        g.CongratsBoard = Add<GUITexture>("CongratsBoard");
        g.NextButton = Add<GUITexture>("WinNext");
        g.Share = Add<GUITexture>("WinShare");
        g.WishBoard = Obj("WishBoard", 0.3f, 0.5f);
        g._LevelWinPage = Page("LevelWinPage");
        g.ScoreText = Label("WinLevelScore", 0.4f, 0.6f);
        g.BonusScore = Label("WinBonus", 0.4f, 0.5f);
        g.TotalScore = Label("WinTotalScore", 0.4f, 0.4f);
        g.mg_quitLevelPop = Obj("QuitPopup", 0.25f, 0.25f);
        g.mg_winTxt = Obj("WinText", 0.3f, 0.7f, false);
        g.MoreGamesButton = Obj("MoreGames", 0.8f, 0.2f);
        g.Btn_Video = Obj("VideoButton", 0.1f, 0.2f);

        // LevelFail starts inactive, so it wakes only when TimeManager.CallLevelFail activates it;
        // its board pieces wait below the screen at y = -1.
        LevelFail fail = Add<LevelFail>("LevelFail", 0, 0, false);
        fail.Board = Add<GUITexture>("FailBoard", 0.2f, -1);
        fail.Title = Add<GUITexture>("FailTitle", 0.32f, -1);
        fail.RetryButton = Add<GUITexture>("Retry", 0.48f, -1);
        fail.Home = Add<GUITexture>("FailHome", 0.25f, -1);
        fail.Mgames = Add<GUITexture>("FailMoreGames", 0.75f, -1);

        // CharacterController, CharacterMovement and Controller share the player's one object and
        // transform; Controller keeps the LevelFail that CallLevelFail later activates.
        GameObject player = Obj("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<CharacterMovement>();
        player.AddComponent<Controller>()._levelFail = fail;
        Add<TimeManager>("TimeManager");
        // The revive popup starts at y = -1, the same place that PopUp_Out later moves it to.
        Add<PopUpScript>("RevivePopup", 0.25f, -1);
        Add<BtnAct_AdsRelated>("AdsButtons");
        // Program.Press searches the scene's objects for a component named Gameplay, so without
        // this object, press commands only report that none is found.
        Add<Gameplay>("Gameplay");
    }
}
