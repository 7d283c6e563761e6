/*
 * Shows the level-fail screen: Start sizes the board, title and buttons to the 1280×800 layout and
 * slides them in with iTween, the Retry button last. Each click is then checked against the Retry,
 * Home and more-games rectangles.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {

    public GUITexture Title, Board, RetryButton, Mgames, Home;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    // Use this for initialization
    void Start()
    {
        GuiTextureSizer(Board, 844f, 433f);
        GuiTextureSizer(Title, 491f, 95f);
        GuiTextureSizer(RetryButton, 126f, 124.5f);
        GuiTextureSizer(Mgames, 84f, 83f);
        GuiTextureSizer(Home, 84f, 83f);

        iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
        // Positions are viewport fractions; Retry's 0.4 s delay makes it arrive after the rest of
        // the board.
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.32f, "y", 0.8f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
        iTween.MoveTo(Mgames.gameObject, iTween.Hash("x", 0.75f, "y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.25f, "y", 0.32f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
        iTween.MoveTo(RetryButton.gameObject, iTween.Hash("x", 0.48f, "y", 0.35f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
        Invoke("LevelFailAd", 0.35f);
    }

    void LevelFailAd()
    {
        print(" add in Level Fail");
    }

    // Update is called once per frame
    void Update()
    {
        InputActions();
    }

    void InputActions()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (RetryButton.GetScreenRect().Contains(Input.mousePosition))
            {
                // Reloads the level stored under the "Level" key, which GameManager writes at the
                // start of each level. The retry replays the stored target.
                StaticVariables._retryMission = true;
                // Both names must follow the "Level" plus number form that GameManager parses at
                // Start.
                Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level").ToString());
            }

            if (Home.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("SharkMenu");
            }

            if (Mgames.GetScreenRect().Contains(Input.mousePosition))
            {
                // Unlike the other two buttons, this one stays on the fail screen and only asks
                // the ad manager to show more games.
                AdsManager.Instance.ShowMoreGames();
            }
        }
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // A width of 126 at 1280 becomes 189 pixels on a 1920-wide screen.
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
