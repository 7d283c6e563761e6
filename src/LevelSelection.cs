/*
 * Drives the level picker: Prev and Next change a 1-based level index, and Update clamps it to
 * 1–15, hides the arrow at each end, and shows a lock with a dimmer Continue button when the index
 * is above the "LevelsUnlocked" preference. Each frame the object eases toward the marker
 * transform for that level, and a click on the hidden selector over an unlocked level saves it
 * under "Level" and loads it through the Loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

    /// <summary>
    /// One marker per level: index i is stored at L[i - 1].
    /// </summary>
    public Transform[] L = new Transform[15];
    int CurrentIndex;
    public GUITexture NextButton, PrevButton, Continue, HiddenSelector, Title, Back;
    public Transform CamPos;
    Color FadeColor;

    public GUITexture LevelLock;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start()
    {
        GuiTextureSizer(PrevButton, 57f, 50f);
        GuiTextureSizer(NextButton, 57f, 50f);
        GuiTextureSizer(Continue, 381f, 82f);
        GuiTextureSizer(LevelLock, 112f, 135.8f);
        GuiTextureSizer(HiddenSelector, 800f, 512f);
        GuiTextureSizer(Back, 83f, 84f);
        GuiTextureSizer(Title, 491f, 95f);

        // A fresh install has no value (GetInt returns 0), so at least level 1 is always
        // selectable.
        if (PlayerPrefs.GetInt("LevelsUnlocked") <= 0)
        {
            PlayerPrefs.SetInt("LevelsUnlocked", 1);
        }
        FadeColor = Continue.color;

        Invoke("LevelComAd", 0.45f);
    }

    void LevelComAd()
    {
        print(" add in Level complete");
    }


    // Update is called once per frame
    void Update()
    {
        InputActions();

        // Clamping runs after input, so an index of 0 at startup or from an extra Prev click is
        // pulled back to 1 before L is read.
        if (CurrentIndex > 15)
        {
            CurrentIndex = 15;
        }
        if (CurrentIndex <= 0)
        {
            CurrentIndex = 1;
        }

        if (CurrentIndex == 15)
        {
            NextButton.enabled = false;
        }
        else
        {
            NextButton.enabled = true;
        }
        if (CurrentIndex == 1)
        {
            PrevButton.enabled = false;
        }
        else
        {
            PrevButton.enabled = true;
        }

        // Unlocked levels show Continue at half alpha and locked ones at 0.2, with the lock icon
        // on top.
        if (CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
        {
            LevelLock.enabled = false;
            FadeColor.a = 0.5f;
            Continue.color = FadeColor;
        }
        else
        {
            LevelLock.enabled = true;
            FadeColor.a = 0.2f;
            Continue.color = FadeColor;
        }

        // Moves a fixed share of the remaining distance each frame: at 60 fps, 5/60 ≈ 8%, which
        // eases in instead of snapping.
        transform.position = Vector3.Lerp(transform.position, L[CurrentIndex - 1].position, 5.0f * Time.deltaTime);
    }

    void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (NextButton.GetScreenRect().Contains(Input.mousePosition))
            {
                CurrentIndex++;
            }

            if (PrevButton.GetScreenRect().Contains(Input.mousePosition))
            {
                CurrentIndex--;
            }

            // Clicks on a locked level do nothing here, because of the unlock check.
            if (HiddenSelector.GetScreenRect().Contains(Input.mousePosition) && CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
            {
                PlayerPrefs.SetInt("Level", CurrentIndex);
                
                Loading.LevelToGo = "Level" + CurrentIndex.ToString();
                Loading.intoGame = true;
                Application.LoadLevel("Loading");
            }

            if (Back.GetScreenRect().Contains(Input.mousePosition))
            {
                // The shark selection is a page of SharkMenu, which opens it on this value.
                StaticVariables._goToMenu = "SharkSelection";
                Application.LoadLevel("SharkMenu");
            }

        }
    }

    void MoveCamera()
    {
        
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
