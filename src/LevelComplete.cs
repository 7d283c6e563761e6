/*
 * Shows the standalone level-complete screen: Start reads the played level from the "Level"
 * preference, adds that level's score and a random bonus to the total and shows the three figures.
 * It then sizes each GUITexture to the 1280×800 layout and slides it into place with iTween,
 * giving the Next button a longer delay so it arrives last. Update checks every click against each
 * button's screen rectangle in turn: Next goes through the Loading scene to the following level,
 * Replay reloads the current level, Home returns to the menu, and the last two open the
 * leaderboard and achievements.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {

    int CurrentLevel, NextLevel;
    public GUITexture NextButton, Title, Board, MGames, Share, LBoard, Achieve, Home, Replay;
    public GUIText ScoreText, TotalScore, BonusScore;
    int Bonus;

    float buildTexPageWidth = 1280f;
    float buildTexPageHeight = 800f;

    void Start()
    {
        Time.timeScale = 1.0f;
        CurrentLevel = PlayerPrefs.GetInt("Level");
        NextLevel = CurrentLevel + 1;

        // Random.Range(4, 6) on ints yields 4 or 5, so level 2 gives a bonus of 80 or 100.
        Bonus = CurrentLevel * 10 * Mathf.RoundToInt(Random.Range(4, 6)); 
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore") + Bonus);

        ScoreText.text = "Level Score  : " + PlayerPrefs.GetInt("LevelScore");
        TotalScore.text = "Total Score   : " + PlayerPrefs.GetInt("TotalScore");
        BonusScore.text = "Bonus           : " + Bonus.ToString();

        // Font size follows screen width: 4.2% of a 1280-pixel-wide screen is about 54.
        ScoreText.fontSize = Mathf.RoundToInt(Screen.width * 0.042f);
        BonusScore.fontSize = Mathf.RoundToInt(Screen.width * 0.042f);
        TotalScore.fontSize = Mathf.RoundToInt(Screen.width * 0.042f);

        GuiTextureSizer(Board, 844f, 433f);
        GuiTextureSizer(Title, 676f, 97f);
        GuiTextureSizer(NextButton, 126f, 124.5f);
        GuiTextureSizer(LBoard, 84f, 83f);
        GuiTextureSizer(Achieve, 84f, 83f);
        GuiTextureSizer(MGames, 84f, 83f);
        GuiTextureSizer(Share, 84f, 83f);
        GuiTextureSizer(Home, 84f, 83f);
        GuiTextureSizer(Replay, 84f, 83f);

        // Targets are viewport coordinates; the 0.1–0.4 s delays stagger the pieces so the board
        // lands before its buttons.
        iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.1, "delay", 0.1, "easetype", "spring"));
        iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.25f, "y", 0.8f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.205f, "y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(MGames.gameObject, iTween.Hash("x", 0.79f, "y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(Replay.gameObject, iTween.Hash("x", 0.35f, "y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(NextButton.gameObject, iTween.Hash("x", 0.48f, "y", 0.2f, "time", 0.1, "delay", 0.4, "easetype", "spring"));
        iTween.MoveTo(Share.gameObject, iTween.Hash("x", 0.65f, "y", 0.2f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(ScoreText.gameObject, iTween.Hash("x", 0.3f, "y", 0.65f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(TotalScore.gameObject, iTween.Hash("x", 0.3f, "y", 0.43f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(BonusScore.gameObject, iTween.Hash("x", 0.3f, "y", 0.54f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(LBoard.gameObject, iTween.Hash("x", 0.05f, "y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(Achieve.gameObject, iTween.Hash("x", 0.89f, "y", 0.82f, "time", 0.1, "delay", 0.2, "easetype", "spring"));

        Invoke("LevelComAd", 0.8f);
        Invoke("acchivement", 1f);
    }

    void LevelComAd()
    {
        print(" add in Level complete");
    }

    void acchivement()
    {
    }

	void Update () 
    {
        InputActions();
	}

    void InputActions()
    {
        if(Input.GetMouseButtonDown(0))
        {
            // Saving NextLevel under "Level" makes a later retry from the fail screen reload this
            // new level.
            if(NextButton.GetScreenRect().Contains(Input.mousePosition))
            {
                Loading.intoGame = true;
                PlayerPrefs.SetInt("Level", NextLevel);
                Loading.LevelToGo = "Level" + NextLevel.ToString();
                Application.LoadLevel("Loading");
            }

            if (Replay.GetScreenRect().Contains(Input.mousePosition))
            {
                // NextLevel minus one is the current level, so Replay reloads the same scene
                // directly without the Loading scene.
                NextLevel = NextLevel - 1;
                Application.LoadLevel("Level"+NextLevel.ToString());
            }

            if(Home.GetScreenRect().Contains(Input.mousePosition))
            {
                NextLevel = NextLevel - 1;
                Application.LoadLevel("SharkMenu");
            }
            if(LBoard.GetScreenRect().Contains(Input.mousePosition))
            {
                Debug.Log("At Leadboard");
                PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
            }
            if(Achieve.GetScreenRect().Contains(Input.mousePosition))
            {
                PlayGameServicesHandler.Instance.ShowAcheivements();
            }
        }
    }

    void GuiTextureSizer(GUITexture guiTexture, float textureWidth, float textureHeight)
    {
        // Scales the art's size at the 1280×800 reference to the current screen; the position is
        // left to the transform.
        guiTexture.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
