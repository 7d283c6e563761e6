/*
 * Runs the main menu scene: it slides UIparent pages in and out with MoveInGUI/MoveOutGUI and
 * iTween tweens, pages through five shark models, and sells sharks 2 to 5 for in-game cash. Unity
 * calls Awake, OnEnable and Start to hide popups, count app opens, fill store prices and pick the
 * first page. After that, UI buttons call the public methods. The static _sharkNumber (1 to 5) is
 * read by ChangeShark, CheckLockUI, TitlePosiReset and BackToTheme to know which shark object is
 * in front. Cash, bought flags, the rating answer and the rewarded-video countdown are kept in
 * PlayerPrefs, so they last between runs.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Shared reference to the live instance. OnEnable sets it only if it is empty, and OnDisable
    /// clears it.
    /// </summary>
    public static MenuManager _menuMgr;
    /// <summary>
    /// Shark currently in front, from 1 to 5. Shark n is _skarkPlayer[n-1]. Its bought flag is
    /// _sharkBought[n-2] for n of 2 and above, because shark 1 needs no purchase.
    /// </summary>
    public static int _sharkNumber;
    public GameObject _bubblePanel;
    public GameObject _underWaterShark;//underwater shark player

    public GameObject _prevBtn;
    public GameObject _nextBtn;
    public GameObject _mainCamera;
    /// <summary>
    /// Needs at least five elements, since ChangeShark, BackToTheme and SetSharkPosi index 0 to 4
    /// directly.
    /// </summary>
    public GameObject[] _skarkPlayer;
    /// <summary>
    /// SharkOn and SharkOff walk this array and index _sharkTeeth with the same counter, so
    /// _sharkTeeth must be at least this long.
    /// </summary>
    public GameObject[] _sharkVisible;
    public GameObject[] _sharkTeeth;
    public UIparent _settingsPage;
    public UIparent _playGame;
    public UIparent _storePage;
    public UIparent _menuPage;
    public UIparent _sharkDisplay;
    public UIparent _sharkSelection;
    public UIparent _shark1;
    public UIparent _shark2;
    public UIparent _shark3;
    public UIparent _shark4;
    public UIparent _shark5;
    /// <summary>
    /// Only ChangeShark's shark-1 branch reads this. Start sets it to false, and no method here
    /// sets it to true.
    /// </summary>
    public bool _buttonPressed;
    /// <summary>
    /// Set by SharkSelection and consumed by BackToTheme, so the exit animation for the front shark
    /// runs once per visit to the selection page.
    /// </summary>
    public static bool _surface;
    public static bool _underSea;//is shark visible undersea
    public GUIText _cashText;
    public GUIText _shark2Price;
    public GUIText _shark3Price;
    public GUIText _shark4Price;
    public GUIText _shark5Price;
    public GUITexture _sharkBougt;
    public GUITexture _notEnoughMoney;
    public GUITexture buy1;
    public GUITexture buy2;
    public GUITexture buy3;
    public GUITexture buy4;
    public GUITexture _shark2Bubble;
    public GUITexture _shark3Bubble;
    public GUITexture _shark4Bubble;
    public GUITexture _shark5Bubble;
    public GUITexture _lock;
    public GUITexture _menuTitle;
    public GUITexture _menuBubble;//main menu bubble
    public GameObject mg_showSharkBuy;
    public GameObject mg_showRateMe;
    public GameObject Panel_BuyShark2;
    public HideWhenUnlocked mscript_checkSharks;

    /// <summary>
    /// Reference layout size that GuiTextureSizer scales against.
    /// </summary>
    private float buildTexPageWidth = 1280;
    private float buildTexPageHeight = 800;

    public GUIText NoAdsText, BuyAllsharksText, UnlockAllSharkText;
    public GameObject Btn_VideoInStore,Btn_Video;
    public  UnityEngine.UI.Text Text_5Video;
    /// <summary>
    /// PlayerPrefs key holding how many rewarded videos are still needed to unlock shark 2.
    /// </summary>
    public static string videosKey = "videosWatched";
    #region Unity Functions
    void OnEnable()
    {
        // OnEnable runs before Start, so the shared reference is set before the first button can
        // be pressed.
        if (_menuMgr == null)
            _menuMgr = this;
        // The sv_gameStarted guard is held in a static member that outlives this scene, so the
        // open counter rises once per app run, not every time the menu scene loads.
        if (!StaticVariables.sv_gameStarted)
        {
            StaticVariables.sv_gameStarted = true;
            // The first run stores 1, and each later run adds 1. Start reads this count to decide
            // whether to ask for a rating.
            if (!PlayerPrefs.HasKey(SharkGameEnum._noOfOpen))
            {
                PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1);
            }
            else
            {
                PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) + 1);
            }
        }
       AssainPricesText();
    }
    public void AssainPricesText()
    {
        // Each label shows the string stored under that product's id, or "Buy" until one is
        // stored. AdsManager.Instance must exist and list at least three products at this point.
        NoAdsText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id,"Buy");
        BuyAllsharksText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id,"Buy");
        UnlockAllSharkText.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id,"Buy");
    }
    void OnDisable()
    {
        // Clears the shared reference so nothing keeps pointing at a disabled menu.
        if (_menuMgr != null)
            _menuMgr = null;
    }
    void Awake()
    {
        
     // The video button stays hidden until SharkSelection shows it, and BackToTheme hides it
     // again.
     Btn_Video.SetActive(false);
    
        // Tweens with a time of 0 apply at once, so both purchase popups start fully transparent
        // and the bubble panel starts at zero scale before the first frame.
        iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
        iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
        iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
    }
    void Start()
    {
        // Resets the kill-task counter to 1 and turns off multi-touch each time the menu scene
        // starts.
        StaticVariables._presentKillTask = 1;
        Input.multiTouchEnabled = false;
        for (int i = 0; i < _sharkVisible.Length; i++)
        {
            _sharkVisible[i].GetComponent<Renderer>().enabled = false;
            _sharkTeeth[i].gameObject.SetActive(false);
        }
        _cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();

        // When returning from another scene with _goToMenu set to "SharkSelection", the menu opens
        // straight on the shark picker. The value is then changed to "LevelSelection", so the next
        // load takes the normal MenuUI path.
        if (StaticVariables._goToMenu == "SharkSelection")
        {
            iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            SharkSelection();
            StaticVariables._goToMenu = "LevelSelection";
        }
        else
        {
            MenuUI();
        }
        _buttonPressed = false;
        _underSea = false;
        // Left at 1 after either branch. SharkSelection also sets it to 1 before showing the first
        // shark.
        _sharkNumber = 1;
        
        // Restores normal time speed in case the previous scene left it paused or scaled.
        Time.timeScale = 1;
        // The rating popup is scheduled 2 seconds after the 2nd, 4th, 6th and every other
        // even-numbered open. It stops once RateYes stores "true". For example, an open count of 4
        // with no stored answer schedules RateGameNow.
        if (PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) % 2 == 0 &&  PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true")
        {
            Invoke("RateGameNow", 2f);
        }

        // Must run after the scene is set up, because it writes the video countdown text.
        CheckForVideoAvailablity();


        AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
        // After 1 second, CheckSignInDelay asks the handler for sign-in state and starts a
        // repeating CheckSignInText call.
        Invoke("CheckSignInDelay", 1);
    }
    void FirstTimeAuthentication()
    {
        
    }
    void CheckSignInDelay()
    {
        PlayGameServicesHandler.Instance.IsSignedIn();

        // First call after 3 seconds, then every 2 seconds for the life of this object.
        InvokeRepeating("CheckSignInText", 3, 2);
        
    }

    public void CheckSignInText ()
    {
    }
    void Update()
    {
        // Rewritten every frame from PlayerPrefs, so cash spent in BuyShark or changed elsewhere
        // shows up without any extra call.
        _cashText.text = PlayerPrefs.GetInt(SharkGameEnum._inGameCash).ToString();
    }
    #endregion
    /// <summary>
    /// Shows the play page and moves every other page out. The title slides away, and
    /// TitlePosiReset runs when that tween ends.
    /// </summary>
    public void PlayButton()
    {
        iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        // TitlePosiReset runs when the title finishes this move. It snaps the title back and parks
        // neighbouring shark models.
        iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
        _sharkSelection.MoveOutGUI();
        _menuPage.MoveOutGUI();
        _settingsPage.MoveOutGUI();
        _playGame.MoveInGUI();
        _storePage.MoveOutGUI();
    }
    /// <summary>
    /// Same page switch as PlayButton, but for settings. The bubble panel grows back to full scale
    /// after a 0.2 second delay.
    /// </summary>
    public void SettingsButton()
    {
        iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
        _menuPage.MoveOutGUI();
        _settingsPage.MoveInGUI();
        _playGame.MoveOutGUI();
        _storePage.MoveOutGUI();
        iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutCubic));
    }
    public void LevelSelectionButton()
    {
        Application.LoadLevel("LevelSelection");
    }
    /// <summary>
    /// Unlike the other page switches, this grows the in-store video button and leaves
    /// _sharkSelection and the bubble panel as they are.
    /// </summary>
    public void StoreButton()
    {
		iTween.ScaleTo (Btn_VideoInStore.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", -20.64811, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
        iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        _menuPage.MoveOutGUI();
        _settingsPage.MoveOutGUI();
        _playGame.MoveOutGUI();
        _storePage.MoveInGUI();
    }
    /// <summary>
    /// Returns to the main menu page. SharkOff is delayed by 1 second, so the shark models hide
    /// after the pages have begun moving.
    /// </summary>
    public void MenuUI()
    {
        Invoke("SharkOff", 1);
        // Re-enables the popup and bubble textures, which stay invisible until tweened, because
        // Awake left them at alpha 0.
        _notEnoughMoney.GetComponent<GUITexture>().enabled = true;
        _sharkBougt.GetComponent<GUITexture>().enabled = true;
        _menuBubble.GetComponent<GUITexture>().enabled = true;
        _bubblePanel.gameObject.GetComponent<Renderer>().enabled = true;
		Time.timeScale = 1;
        iTween.ScaleTo(_bubblePanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        // The menu bubble fades to half alpha after a 0.8 second delay, while the title slides
        // back in.
        iTween.FadeTo(_menuBubble.gameObject, iTween.Hash("alpha", 0.5, "time", 1, "delay", 0.8, "easetype", iTween.EaseType.easeInOutCubic));
        iTween.MoveTo(_menuTitle.gameObject, iTween.Hash("x", 0.2, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
        _menuPage.MoveInGUI();
        _settingsPage.MoveOutGUI();
        _playGame.MoveOutGUI();
        _storePage.MoveOutGUI();

		// Shrinks the in-store video button that StoreButton grew.
		iTween.ScaleTo (Btn_VideoInStore.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.2, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
		
	}
    /// <summary>
    /// Called when a title or shark tween ends. It snaps the title back to its resting x. It then
    /// parks the shark models next to the current _sharkNumber at the x that SharkDisplay also
    /// uses. For example, with _sharkNumber 3, models 1 and 3 (sharks 2 and 4) are moved.
    /// </summary>
    public void TitlePosiReset()
    {
        _menuTitle.gameObject.transform.position = new Vector3(3.710352f, _menuTitle.gameObject.transform.position.y, _menuTitle.gameObject.transform.position.z);
        if (_sharkNumber == 1)
        {
            _skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        }
        else if (_sharkNumber == 2)
        {
            _skarkPlayer[0].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
            _skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);

        }
        else if (_sharkNumber == 3)
        {
            _skarkPlayer[1].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
            _skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);

        }
        else if (_sharkNumber == 4)
        {
            _skarkPlayer[4].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
            _skarkPlayer[2].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        }
        else if (_sharkNumber == 5)
        {
            _skarkPlayer[3].gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        }
    }
    /// <summary>
    /// Opens the shark picker on shark 1. It refreshes the unlock state and price labels first, so
    /// the lock and buy buttons are correct before ChangeShark(2) shows the model.
    /// </summary>
    public void SharkSelection()
    {
        CheckShark();
        SharkCheck();
		Btn_Video.gameObject.SetActive (true);
        _sharkNumber = 1;
        _prevBtn.gameObject.SetActive(false);
        _surface = true;
        _sharkSelection.MoveInGUI();
        _playGame.MoveOutGUI();
        // Passing 2 skips both the increment and the decrement in ChangeShark, so shark 1 is shown
        // without moving any other model away.
        ChangeShark(2);
        // The models are made visible after 0.2 seconds.
        Invoke("SharkOn", 0.2f);
        StaticVariables.sv_showShark = StaticVariables.sv_showShark + 1;
        // sv_allSharksUnlocked becomes true only when all four paid sharks (2 to 5) have their
        // bought flag at 1. It is never set back to false here.
        if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1
            && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
        {
            StaticVariables.sv_allSharksUnlocked = true;
        }
    }
    /// <summary>
    /// Places the underwater shark at its start x, then tweens it to the x ChangeShark uses for the
    /// shark in front, while the display page moves in.
    /// </summary>
    public void SharkDisplay()
    {
        _underSea = true;
        //shark position
        _underWaterShark.gameObject.transform.position = new Vector3(-53.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        _playGame.MoveOutGUI();
        _sharkDisplay.MoveInGUI();
        iTween.MoveTo(_underWaterShark.gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
    }
    /// <summary>
    /// Leaves the shark picker for the play page. It hides the lock, the buy panel, the video
    /// button and all five shark info pages.
    /// </summary>
    public void BackToTheme()
    {
        Invoke("SharkOff", 1);
        _lock.GetComponent<GUITexture>().enabled = false;
       
        print("back surface: " + _surface);
        Panel_BuyShark2.gameObject.SetActive(false);
			Btn_Video.SetActive (false);
		
        _sharkSelection.MoveOutGUI();
        _sharkDisplay.MoveOutGUI();
        _playGame.MoveInGUI();
        _shark1.MoveOutGUI();
        _shark2.MoveOutGUI();
        _shark3.MoveOutGUI();
        _shark4.MoveOutGUI();
        _shark5.MoveOutGUI();
        // Runs only once per picker visit. The front shark model (index _sharkNumber-1) swims to x
        // 100, and SetSharkPosi then parks all five models together.
        if (_surface == true)
        {
            _surface = false;
            if (_sharkNumber == 1)
            {
                iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));

            }
            else if (_sharkNumber == 2)
            {
                iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
            }
            else if (_sharkNumber == 3)
            {
                iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
            }
            else if (_sharkNumber == 4)
            {
                iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
            }
            else if (_sharkNumber == 5)
            {
                iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "SetSharkPosi", "OnCompleteTarget", this.gameObject));
            }
        }
    }
    /// <summary>
    /// Steps _sharkNumber and animates the change. The new shark tweens to the front x, and the one
    /// it replaces tweens to x 100, with TitlePosiReset parking models when that ends. Example: at
    /// shark 2, pressing next gives 3, and model 2 moves in while model 1 moves out. The code has
    /// no range check on _sharkNumber; hiding prev at 1 and next at 5 is what keeps it within 1 to
    /// 5.
    /// </summary>
    public void ChangeShark(int _nextButton)
    {
        // The next button passes 1 and the previous button 0; the 2 that SharkSelection passes shows
        // the shark without a step.
        if (_nextButton == 1)
        {
            _sharkNumber++;
        }
        else if (_nextButton == 0)
        {
            _sharkNumber--;
        }
        // The lock is checked at once and again after 1 second by each branch's Invoke, so it
        // matches the shark that has finished arriving.
        CheckLockUI();
        if (_sharkNumber > 1)
        {
            _prevBtn.gameObject.SetActive(true);
        }
        else
        {
            _prevBtn.gameObject.SetActive(false);
        }
        if (_sharkNumber < 5)
        {
            _nextBtn.gameObject.SetActive(true);
        }
        else
        {
            _nextBtn.gameObject.SetActive(false);
        }
        if (_sharkNumber == 1)
        {
            iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            Invoke("CheckLockUI", 1f);
            _shark1.MoveInGUI();
            _shark2.MoveOutGUI();
            _shark3.MoveOutGUI();
            _shark4.MoveOutGUI();
            _shark5.MoveOutGUI();
            // The buy panel sits at local x 372 only while shark 2 is in front. The shark-1, 3, 4
            // and 5 branches move it to 1500 (shark 3 only when reached with next).
            iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
            if (_buttonPressed == true)
            {
                if (_nextButton == 1)
                {

                    iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                }
                else if (_nextButton == 0)
                {
                    iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                }
            }
        }
        else if (_sharkNumber == 2)
        {
            iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            Invoke("CheckLockUI", 1f);
             iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 372, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));

            _shark2.MoveInGUI();
            _shark4.MoveOutGUI();
            _shark5.MoveOutGUI();
            // Which model leaves depends on direction. Next means the shark below (index 0)
            // leaves, and previous means the shark above (index 2) leaves.
            if (_nextButton == 1)
            {
                iTween.MoveTo(_skarkPlayer[0].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark1.MoveOutGUI();
            }
            else if (_nextButton == 0)
            {
                iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark3.MoveOutGUI();
            }
        }
        else if (_sharkNumber == 3)
        {
            iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            Invoke("CheckLockUI", 1f);
            _shark1.MoveOutGUI();
            _shark3.MoveInGUI();
            _shark5.MoveOutGUI();
            if (_nextButton == 1)
            {
                iTween.MoveTo(_skarkPlayer[1].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark2.MoveOutGUI();
                iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
            }
            else if (_nextButton == 0)
            {
                iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark4.MoveOutGUI();
            }
        }
        else if (_sharkNumber == 4)
        {
            iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            Invoke("CheckLockUI", 1f);
            _shark1.MoveOutGUI();
            _shark2.MoveOutGUI();
            _shark4.MoveInGUI();
            iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
            if (_nextButton == 1)
            {
                iTween.MoveTo(_skarkPlayer[2].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark3.MoveOutGUI();
            }
            else if (_nextButton == 0)
            {
                iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark5.MoveOutGUI();
            }
        }
        else if (_sharkNumber == 5)
        {
            iTween.MoveTo(_skarkPlayer[4].gameObject, iTween.Hash("x", -4.425316, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic));
            Invoke("CheckLockUI", 1f);
            _shark1.MoveOutGUI();
            _shark2.MoveOutGUI();
            _shark3.MoveOutGUI();
             iTween.MoveTo(Panel_BuyShark2.gameObject, iTween.Hash("x", 1500, "time", 1, "delay", 0, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
            _shark5.MoveInGUI();
            if (_nextButton == 1)
            {
                iTween.MoveTo(_skarkPlayer[3].gameObject, iTween.Hash("x", 100, "time", 1, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "OnComplete", "TitlePosiReset", "OnCompleteTarget", this.gameObject));
                _shark4.MoveOutGUI();
            }
        }
	}
    /// <summary>
    /// Runs when BackToTheme's exit tween finishes. It puts all five models at one shared x,
    /// keeping the y and z of _underWaterShark.
    /// </summary>
    private void SetSharkPosi()
    {

        print("SetSharkPosi Called");
        _skarkPlayer[0].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        _skarkPlayer[1].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        _skarkPlayer[2].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        _skarkPlayer[3].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
        _skarkPlayer[4].gameObject.transform.position = new Vector3(-63.02177f, _underWaterShark.gameObject.transform.position.y, _underWaterShark.gameObject.transform.position.z);
    }
    /// <summary>
    /// The argument is the shark number, 2 to 5; any other value does nothing. Prices are 5000,
    /// 10000, 15000 and 20000. For example, with 12000 cash, BuyShark(3) leaves 2000 and sets
    /// _sharkBought[1]. A following BuyShark(4) shows the not-enough-money popup. Price labels and
    /// buy buttons are only refreshed by SharkCheck, which SharkSelection calls.
    /// </summary>
    public void BuyShark(int sharkbuy)
    {
        if (sharkbuy == 2)
        {
            // Uses >= so exact cash is enough. With exactly 5000, the purchase goes through and
            // leaves 0.
            if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 5000)
            {
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 5000);
                PlayerPrefs.SetInt(SharkGameEnum._sharkBought[0], 1);
                // The popup fades in over 0.5 seconds, and its completion callback starts the
                // fade-out in PopUpClose.
                iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
            }

        }
        else if (sharkbuy == 3)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 10000)
            {
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 10000);
                PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
                iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
            }
        }
        else if (sharkbuy == 4)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 15000)
            {
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 15000);
                PlayerPrefs.SetInt(SharkGameEnum._sharkBought[2], 1);
                iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
            }
        }
        else if (sharkbuy == 5)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._inGameCash) >= 20000)
            {
                PlayerPrefs.SetInt(SharkGameEnum._inGameCash, PlayerPrefs.GetInt(SharkGameEnum._inGameCash) - 20000);
                PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3], 1);
                iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
            }
        }
    }
    /// <summary>
    /// Fades both popups back to alpha 0 after 0.2 seconds. Fading a popup that is already
    /// transparent leaves it unchanged.
    /// </summary>
    private void PopUpClose()
    {
        iTween.FadeTo(_notEnoughMoney.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
        iTween.FadeTo(_sharkBougt.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.2, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
    }

    #region SharkPlayer
    /// <summary>
    /// Clears the price text and hides the buy button and bubble for each shark whose bought flag
    /// is 1. Unbought sharks are left as they are.
    /// </summary>
    public void SharkCheck()
    {
        if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
        {
            _shark2Price.text = string.Empty;
            buy1.GetComponent<GUITexture>().enabled = false;
            _shark2Bubble.GetComponent<GUITexture>().enabled = false;
        }
        if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
        {
            _shark3Price.text = string.Empty;
            buy2.GetComponent<GUITexture>().enabled = false;
            _shark3Bubble.GetComponent<GUITexture>().enabled = false;
        }
        if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
        {
            _shark4Price.text = string.Empty;
            buy3.GetComponent<GUITexture>().enabled = false;
            _shark4Bubble.GetComponent<GUITexture>().enabled = false;
        }
        if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
        {
            _shark5Price.text = string.Empty;
            buy4.GetComponent<GUITexture>().enabled = false;
            _shark5Bubble.GetComponent<GUITexture>().enabled = false;
        }
    }
    /// <summary>
    /// Shows the lock texture when the front shark is not bought. Shark 1 is never locked. For
    /// shark 2, a bought flag also turns off Panel_BuyShark2.
    /// </summary>
    public void CheckLockUI()
    {
        if (_sharkNumber == 1)
        {
            _lock.GetComponent<GUITexture>().enabled = false;
        }
        else if (_sharkNumber == 2)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
            {
                _lock.GetComponent<GUITexture>().enabled = false;
                Panel_BuyShark2.gameObject.SetActive(false);
            }
            else
            {
                _lock.GetComponent<GUITexture>().enabled = true;
            }
        }
        else if (_sharkNumber == 3)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
            {
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                _lock.GetComponent<GUITexture>().enabled = true;
            }
        }
        else if (_sharkNumber == 4)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
            {
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                _lock.GetComponent<GUITexture>().enabled = true;
            }
        }
        else if (_sharkNumber == 5)
        {
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
            {
                _lock.GetComponent<GUITexture>().enabled = false;
            }
            else
            {
                _lock.GetComponent<GUITexture>().enabled = true;
            }
        }
    }
    #endregion
    /// <summary>
    /// Sizes a GUI texture in proportion to the 1280x800 reference. For example, a 640x400 texture
    /// on a 1920x1200 screen gets a 960x600 inset at origin 0,0.
    /// </summary>
    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
	{
		// update for any screen size

		guiTexture.pixelInset = new Rect(0, 0, (Screen.width) * (textureWidth / buildTexPageWidth), (Screen.height) * (textureHeight / buildTexPageHeight));
	}
    /// <summary>
    /// Hides the renderers of the shark models and their teeth objects. SharkOn is the exact
    /// reverse.
    /// </summary>
    void SharkOff()
    {
        for (int i = 0; i < _sharkVisible.Length; i++)
        {
            _sharkVisible[i].GetComponent<Renderer>().enabled = false;
            _sharkTeeth[i].gameObject.SetActive(false);
        }
    }
    void SharkOn()
    {
        for (int i = 0; i < _sharkVisible.Length; i++)
        {
            _sharkVisible[i].GetComponent<Renderer>().enabled = true;
            _sharkTeeth[i].gameObject.SetActive(true);
        }
    }
    #region pop ups
    public void ShowSharkPopup()
    {
        mg_showSharkBuy.SetActive(true);
    }
    public void RemovePopUp()
    {
        mg_showSharkBuy.SetActive(false);
    }
    public void RateGameNow()
    {
        mg_showRateMe.SetActive(true);
    }
    /// <summary>
    /// Saves "true" under _ratedGame, which makes Start's check fail from then on, so the prompt is
    /// not scheduled again.
    /// </summary>
    public void RateYes()
    {
        mg_showRateMe.SetActive(false);
        Application.OpenURL("market://details?id=com.example.angryshark2017");
        PlayerPrefs.SetString(SharkGameEnum._ratedGame, "true");
    }
    /// <summary>
    /// Only sets sv_noRate and closes the popup. _ratedGame is untouched, so Start still schedules
    /// the prompt on later even-numbered opens.
    /// </summary>
    public void RateNo()
    {
        StaticVariables.sv_noRate = true;
        mg_showRateMe.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Delegates to the HideWhenUnlocked component. SharkSelection calls this before SharkCheck.
    /// </summary>
    public void  CheckShark ()
    {
        mscript_checkSharks.UnlockCheck();
    }


    /// <summary>
    /// Seeds the countdown at 5 the first time, then writes the label. Later calls keep whatever
    /// count is stored.
    /// </summary>
    void CheckForVideoAvailablity()
    {
        if (!PlayerPrefs.HasKey(videosKey)) {
            PlayerPrefs.SetInt(videosKey, 5);//total 5 videos
		}
        SetVideoCount();
    }

    void SetVideoCount()
    {
        // The label changes only while the count is above 0. Once it reaches 0, the text keeps its
        // last value.
        if (PlayerPrefs.GetInt (videosKey) > 0) {
			Text_5Video.text = "Watch " + PlayerPrefs.GetInt (videosKey, 5) + " Videos to\nUnlock the Shark";
		}
        
    }


	/// <summary>
	/// Static, so the last chosen type stays available to other code after this menu object is
	/// gone.
	/// </summary>
	public static int selectedVideoType;
	public void WatchVideo(int type)
	{
		selectedVideoType = type;
    }

	/// <summary>
	/// Called after a rewarded video finishes. It lowers the stored count by one and returns the
	/// new count as a string. Example: a stored 5 becomes 4 and returns "4". When the count reaches
	/// 0 or lower, shark 2 is unlocked without spending cash.
	/// </summary>
	public string watchSuccess(){

        Debug.Log("watchSuccess::");
        PlayerPrefs.SetInt (videosKey, PlayerPrefs.GetInt (videosKey, 5) - 1);
        SetVideoCount();
        Debug.Log("Videos To watch:: "+PlayerPrefs.GetInt(videosKey,5));
        if (PlayerPrefs.GetInt(videosKey,5 ) <= 0)

        {
				// Sets the same flag that BuyShark(2) sets. CheckLockUI then hides the lock and,
				// with shark 2 in front, the buy panel.
				PlayerPrefs.SetInt (SharkGameEnum._sharkBought [0], 1);
				iTween.FadeTo (_sharkBougt.gameObject, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 0, "easetype", iTween.EaseType.easeInOutCubic, "Oncomplete", "PopUpClose", "OnCompleteTarget", this.gameObject));
				_lock.GetComponent<GUITexture> ().enabled = false;
            CheckLockUI();

			}

        return PlayerPrefs.GetInt(videosKey,5)+"";
	}
}
