/*
 * Runs one level scene from start to result: Start picks how many targets the level needs, resets
 * the shared counters, sizes the HUD and tells the ad manager the game is in play. Each frame,
 * Update compares the static TargetsFinished against LevelTarget; the first time it is met, the
 * win flow starts, and FinishLevel follows a second later to unlock the next island and fill the
 * win page. The failure path (LevelHasFailed, reached from quitting, the rejected-video call or
 * other scripts through _gameManagerScript) hides the HUD and stores the target for a retry. Both
 * paths share the checkAdd flag, so only the first result requests an end-of-level ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour {

    public int LevelTarget, CurrentLevel;
    public int Bonus;
    public int _levelFailMusicPlay;
    /// <summary>
    /// Static so other scripts can add to it without a reference; it keeps its value across scene
    /// loads, which is why Start sets it back to 0.
    /// </summary>
    static public int TargetsFinished;
    static public int _killnumber;
    /// <summary>
    /// Latch that lets the completion block in Update run once and blocks the back-key quit popup
    /// after a win.
    /// </summary>
    static public bool LevelCompleted;
    public GUIText ScoreHUD, CounterText;
    public GUITexture CongratsBoard, NextButton, Share;
    public GameObject WishBoard, Controlls, gameHUD, _adFREE;
    /// <summary>
    /// _prevTask is the lower bound of the next target roll and is kept between levels; TargetRef
    /// mirrors the chosen LevelTarget.
    /// </summary>
    static public int TargetRef,_prevTask;

    public UIparent _LevelWinPage;
    public GUIText ScoreText, TotalScore, BonusScore;
    public AudioSource _peopleScream, _levelFailMusic, _winMusic;
    /// <summary>
    /// Set by whichever of win or fail happens first, so only one end-of-level ad request is made
    /// per level.
    /// </summary>
    public bool checkAdd;

    public GameObject mg_quitLevelPop, mg_winTxt, mg_rateUs, MoreGamesButton, Btn_Video;


    /// <summary>
    /// Reference resolution the GUI art was laid out for; GuiTextureSizer scales each size by
    /// screen/reference.
    /// </summary>
    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    #region GameManager Instance

    public static GameManager _gameManagerScript = null;
    void OnEnable()
    {
        // The first instance to be enabled claims the static slot, and later ones leave it alone
        // while it is set.
        if (_gameManagerScript == null)
        {
            _gameManagerScript = this;
            if (SceneManager.GetActiveScene().name == "IntroScene")
            {
                StaticVariables._sharkSelected = 1;
            }
        }
    }

    void OnDisable()
    {
        // Clearing the slot on disable lets the manager in the next loaded scene claim it in its
        // own OnEnable.
        if (_gameManagerScript != null)
        {
            _gameManagerScript = null;
        }
    }
    #endregion

	void Start () {

        // FindGameObjectWithTag only finds active objects, so the rate popup must start active in
        // the scene; it is found here and then hidden.
        mg_rateUs = GameObject.FindGameObjectWithTag("RatePop").gameObject;
        mg_rateUs.SetActive(false);

        mg_quitLevelPop.SetActive(false);
        MoreGamesButton.SetActive(false);

        if (Btn_Video)
        {
            Btn_Video.SetActive(false);
        }

        if (SceneManager.GetActiveScene().name == "IntroScene")
        {
            mg_winTxt.SetActive(false);
        }

        checkAdd = false;
        _levelFailMusicPlay = 0;
        _peopleScream = GameObject.FindGameObjectWithTag("PeopleScream").GetComponent<AudioSource>();
        _levelFailMusic = GameObject.FindGameObjectWithTag("LevelFailMusic").GetComponent<AudioSource>();
        _winMusic = GameObject.FindGameObjectWithTag("WinMusic").GetComponent<AudioSource>();
        // Start the roll from the previous level's target so difficulty does not drop between
        // consecutive levels.
        _prevTask = StaticVariables._presentKillTask;
        gameHUD = GameObject.Find("HealthBarObjs");

        if (!StaticVariables._retryMission)
        {
            // Once the stored target reaches 12, it is reset to 3, and so is the minimum of this roll.
            if (StaticVariables._presentKillTask >= 12)
            {
                StaticVariables._presentKillTask = 3;
                _prevTask = 3;
            }
            // The int overload of Random.Range excludes its maximum: with _prevTask 5 and
            // _limitInc 9, the target is 5 to 8. The post-increment only raises the stored
            // _prevTask for the next level.
            LevelTarget = Random.Range(_prevTask++, StaticVariables._limitInc);

            // The upper bound grows by one per new level until it reaches 15, so targets never
            // reach 15 or more from this roll.
            if (StaticVariables._limitInc < 15)
            {
                StaticVariables._limitInc++;
            }
            _killnumber = LevelTarget;
            StaticVariables._presentKillTask = LevelTarget;
        }
        else
        {
           // A retry reuses the stored target instead of rolling, and the flag is cleared so the
           // following load rolls again.
           LevelTarget = StaticVariables._presentKillTask;
           StaticVariables._retryMission = false;
        }
        TargetRef = LevelTarget;

        CounterText = GameObject.Find("CounterText").GetComponent<GUIText>();

        // Undo any pause left by the quit popup in the previous scene, since the time scale
        // survives scene loads.
        Time.timeScale = 1.0f;
        WishBoard.gameObject.SetActive(false);

        TargetsFinished = 0;
        LevelCompleted = false;

        // The intro scene name has no level number to parse, so the level and its "Level"
        // preference are only set for numbered scenes.
        if (SceneManager.GetActiveScene().name != "IntroScene")
        {
            AssignCurrentLevel();
            PlayerPrefs.SetInt("Level", CurrentLevel);
        }

        Controlls = GameObject.Find("Controlls");

        GuiTextureSizer(CongratsBoard, 852f, 606f);
        GuiTextureSizer(NextButton, 84f, 83f);

        ScoreHUD = GameObject.Find("ScoreHUD").GetComponent<GUIText>();

        GuiTextureSizer(Share, 84f, 83f);

        // GUITexture positions are in viewport units (0 to 1), so these spots keep their place at
        // any resolution.
        CongratsBoard.transform.position = new Vector3(0.2f, 0.15f, 0);
        NextButton.transform.position = new Vector3(0.65f, 0.2f, 1);
        Share.transform.position = new Vector3(0.4f, 0.2f, 1);

        AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
        print("calling add in INGAME");

        Debug.Log("Curr Level Is _" + CurrentLevel);
       
	}
	

	void Update () {
        ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();


        // TimeManager.LevelFailed stops a win from being counted after a failure.
        if (TargetsFinished >= LevelTarget && !TimeManager.LevelFailed && !LevelCompleted)
        {
            LevelCompleted = true;
            if (_peopleScream.isPlaying)
            {
                _peopleScream.Stop();
            }
            if (!_winMusic.isPlaying)
            {
                _winMusic.Play();
            }
            
            // The one-second Invoke lets the win music start before the controls are hidden and
            // the win page is shown.
            Invoke("FinishLevel", 1f);
            Debug.Log("Level Complete");
            GameObject.Find("HealthBarObjs").SetActive(false);
        }

        InputActions();
	}

    void InputActions()
    {
        // Back only opens the quit popup once the task has been seen, and not after the level has
        // been won or failed.
        if (Input.GetKeyDown(KeyCode.Escape) && Controller.sb_taskSeen && !LevelCompleted && !TimeManager.LevelFailed)
        {
            QuitLevelPopUp();
        }
    }

    void AssignCurrentLevel()
    {
        // Scene names are expected to be five characters followed by the number, e.g. "Level7"
        // gives 7; any other suffix makes int.Parse throw.
        CurrentLevel = int.Parse(SceneManager.GetActiveScene().name.Substring(5));
        StaticVariables._currentLevel = CurrentLevel;
        StaticVariables._nextLevel = CurrentLevel + 1;

        Debug.Log("Curr Level Is _" + CurrentLevel);
    }

    void FinishLevel()
    {
        Controlls.gameObject.SetActive(false);

        // Only ever raises the stored unlock, so replaying level 2 after reaching island 6 leaves
        // it at 6.
        if (CurrentLevel + 1 > PlayerPrefs.GetInt(SharkGameEnum._islandUnlocked))
        {
            PlayerPrefs.SetInt(SharkGameEnum._islandUnlocked, CurrentLevel + 1);
        }
        LevelCompleteUI();
    }

    void OnGUI()
    {
        CounterText.text = TargetsFinished.ToString() + "/" + LevelTarget.ToString();
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // Example: an 84×83 art size on a 1920×1080 screen gives 1920×84/1280 = 126 by 1080×83/800
        // ≈ 112 pixels.
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }

    void LevelCompleteUI()
    {
        _LevelWinPage.MoveInGUI();

        if (SceneManager.GetActiveScene().name != "IntroScene")
        {
            MoreGamesButton.SetActive(true);
        }

        if (Btn_Video)
        {
            Btn_Video.SetActive(true);
            iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.linear));
        }
        if (SceneManager.GetActiveScene().name == "IntroScene")
        {
            Invoke("TextMsgWin", 1f);
        }
        // Random.Range(4, 6) on ints gives 4 or 5, so level 3 earns a bonus of 120 or 150.
        Bonus = CurrentLevel * 10 * Mathf.RoundToInt(Random.Range(4, 6));
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus);
        ScoreText.text = PlayerPrefs.GetInt("LevelScore").ToString();
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
        BonusScore.text = Bonus.ToString();

        // Cash reward tiers by level score: under 500 gives 500, 500–999 gives 750, 1000–1999
        // gives 900, 2000–2999 gives 1000, and 3000 or more gives 1250; e.g. a score of 1500 adds
        // 900.
        if (PlayerPrefs.GetInt("LevelScore") < 500)
        {
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 500);
        }
        else if (PlayerPrefs.GetInt("LevelScore") >= 500 && PlayerPrefs.GetInt("LevelScore") < 1000)
        {
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 750);
        }
        else if (PlayerPrefs.GetInt("LevelScore") >= 1000 && PlayerPrefs.GetInt("LevelScore") < 2000)
        {
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 900);
        }
        else if (PlayerPrefs.GetInt("LevelScore") >= 2000 && PlayerPrefs.GetInt("LevelScore") < 3000)
        {
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1000);
        }
        else if (PlayerPrefs.GetInt("LevelScore") >= 3000)
        {
            PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) + 1250);
        }

        if (!checkAdd)
        {
            checkAdd = true;
            Invoke("LevelCompletedADD", 0);
        }


        // This running count, rather than the scene's level number, is what the ad manager
        // receives to decide on the rate and share dialogs.
        StaticVariables.MyCurrentLevelNumber++;
        AdsManager.Instance.ShowRateDialog(StaticVariables.MyCurrentLevelNumber);
        AdsManager.Instance.ShowShareDialog(StaticVariables.MyCurrentLevelNumber);

        Debug.Log("level Numbe            r" + StaticVariables.MyCurrentLevelNumber);

        Debug.Log("ratet Level s :: " + CurrentLevel);

        // Purchase prompts fire for specific level and play-count pairs read from StaticVariables,
        // and only while the matching unlock-all flag is false.
        if (StaticVariables.sv_allLevelsUnlocked == false)
        {
            if (StaticVariables._lvl1played == 2 && CurrentLevel == 1)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl2played == 2 && CurrentLevel == 2)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl3played == 2 && CurrentLevel == 3)
            {
                BuyLevelsCall();
            }
            else if (StaticVariables._lvl5played == 1 && CurrentLevel == 5)
            {
                BuyLevelsCall();
            }
        }

        if (StaticVariables.sv_allSharksUnlocked == false)
        {
            if (StaticVariables._lvl2played == 0 && CurrentLevel == 2)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl3played == 0 && CurrentLevel == 3)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl4played == 1 && CurrentLevel == 4)
            {
                BuySharksCall();
            }
            else if (StaticVariables._lvl5played == 2 && CurrentLevel == 5)
            {
                BuySharksCall();
            }
        }
    }

    void GameCompleteUI()
    {

    }

    public void LevelHasFailed()
    {
        if (_peopleScream.isPlaying)
        {
            _peopleScream.Stop();
        }

        // The _levelFailMusicPlay counter makes the fail music start at most once, even when this
        // method runs again.
        if (!_levelFailMusic.isPlaying)
        {
            if (_levelFailMusicPlay == 0)
            {
                _levelFailMusic.Play();
                _levelFailMusicPlay = 1;
            }
        }

        // Storing the target lets a retry (the _retryMission branch of Start) replay the same
        // count.
        if (SceneManager.GetActiveScene().name != "IntroScene")
        {
            StaticVariables._presentKillTask = LevelTarget;
        }

        gameHUD.gameObject.SetActive(false);
        Controlls.gameObject.SetActive(false);
        if (Btn_Video)
        {
            Btn_Video.SetActive(true);
        }
        if (!checkAdd)
        {
            Invoke("LevelFailed", 0);
            checkAdd = true;
        }
       
    }

    /// <summary>
    /// Runs the full failure flow when a rewarded video is declined: the fail flag is set first so
    /// Update cannot also count a win.
    /// </summary>
    public void Call_LFRjectedVideo()
    {
        TimeManager.LevelFailed = true;
        _gameManagerScript.LevelHasFailed();
        Controller.myScript._levelFail.gameObject.SetActive(true);
        PopUpScript.myScript.PopUp_Out();
       
    }
    public void VideoSucceseGiveHealth()
    {
        // A completed video adds 25 health, clears Is_OnlyOnce on the Controller and closes the
        // popup, so play continues.
        Controller.Health += 25;
        Controller.myScript.Is_OnlyOnce = false;
        PopUpScript.myScript.PopUp_Out();

    }

    void LevelFailed()
    {
        print("calling add in LEVEL FAIL");

        Debug.Log("Normal Level Fail");
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
    }

    void LevelCompletedADD()
    {
        print("calling add in LEVEL COMP");
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelFailAdDelay, 0);
    }

    #region popups


    public void RatePopUp()
    {
        mg_rateUs.SetActive(true);
    }

    public void RateNow()
    {
        mg_rateUs.SetActive(false);
        Application.OpenURL("market://details?id=com.example.angryshark2017");
        // Recording the rated flag in preferences keeps it after the game closes, unlike the
        // static sv_noRate used by RateNo.
        PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
    }

    public void RateLater()
    {
        mg_rateUs.SetActive(false);
    }

    public void RateNo()
    {
        StaticVariables.sv_noRate = true;
        mg_rateUs.SetActive(false);
    }

    public void BuyLevelsCall()
    {
        Debug.Log("Calling buyLevels popup");
    }

    public void BuySharksCall()
    {
        Debug.Log("Calling buySharks popup");
    }

    public void QuitLevelPopUp()
    {
        gameHUD.SetActive(false);
        Controlls.SetActive(false);
        mg_quitLevelPop.SetActive(true);
        // A time scale of 0 pauses physics, time-based motion and pending Invoke calls until one
        // of the answers restores it.
        Time.timeScale = 0.0f;
    }

    public void YesQuitLevel()
    {
        mg_quitLevelPop.SetActive(false);
        // The time scale is restored before failing so the fail flow's delayed calls, such as the
        // ad Invoke, can run.
        Time.timeScale = 1.0f;
        TimeManager.LevelFailed = true;
        TimeManager.instance.CallLevelFail();
        LevelHasFailed();

    }

    public void NoQuitLevel()
    {
        mg_quitLevelPop.SetActive(false);
        Time.timeScale = 1.0f;
        gameHUD.SetActive(true);
        Controlls.SetActive(true);
    }

    public void TextMsgWin()
    {
        mg_winTxt.SetActive(true);
    }

    #endregion
}
