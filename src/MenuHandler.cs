using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuHandler : MonoBehaviour
{
    public GameObject player;
    // Part of Main Menu
    public GameObject storeButton;
    public GameObject mainMenu;
    public GameObject gameMenu;
    public GameObject lowerMainMenuButtons;
    public GameObject upperPanelInGame;
    public GameObject dirScroll;
    public Button playButton;
    private float lowerButtonOuterPosY = -300;
    private float upperPanelOuterPosY = 200;
    private float lowerButtonsInitPosY;
    private float upperPanelInitPosy;
    public Image mainMenuTitle;

    public GameObject gameOverMenu;

    public Text health, ammo, score, kills, time, highestKills;
    public bool gameOver;

    public List<GameObject> topandBottonCloudGroups;
    public GameObject controlCanvas;

    public bool shopActive;

    public static MenuHandler instance;

    public bool music;

    public GameObject shopPanel;
    public GameObject mainMenuPanel;

    public Text totalScoreText;

    public bool mainMenuOpen;

    public InAppPurchase IAPhandler;

    public Sprite musicOff;
    public Sprite musicOn;
    public Image soundButton;

    private int s;
    private int m;
    private int h;

    void Awake()
    {
        instance = this;

    }

    // Use this for initialization
    void Start()
    {
        // A level's end screen stops time and the physics step, and both stay stopped through the
        // load of this scene.
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f;
        IAPhandler = Camera.main.GetComponent<InAppPurchase>();

        lowerButtonsInitPosY = lowerMainMenuButtons.transform.localPosition.y;
        upperPanelInitPosy = upperPanelInGame.transform.localPosition.y;

        // Setting up the panels with a certain value to easily dissapear and appear them
        lowerMainMenuButtons.transform.localPosition = lowerMainMenuButtons.transform.localPosition + new Vector3(0, lowerButtonOuterPosY, 0);
        upperPanelInGame.transform.localPosition = upperPanelInGame.transform.localPosition + new Vector3(0, upperPanelOuterPosY, 0);

        controlCanvas.SetActive(false);

        OpenMainMenu();

        // Call method to convert the time into string version//
        ConvertTimeToString();
        // music starts false, so this first call turns the audio sources on and shows the "on"
        // sprite.
        ControlSound();
    }

    // Restart the game, calling the method to reset the parameters of the player with the instance references and also showing the player's first child again
    public void ResetGame()
    {
        PlaneController.instance.ResetPlayer();
        instance.player.transform.GetChild(0).gameObject.SetActive(true);
        ResetStats();
        RemoveDeletables();
    }

    // Show the main menu//
    public void OpenMainMenu()
    {
        totalScoreText.text = PlayerPrefs.GetInt("score").ToString();

        // Clearing all tweens and invokes first stops a running game's timer and animations from
        // acting on the menu.
        DOTween.Clear();
        CancelInvoke();
        // gameOver stays true while the menu is open so that GetTime, the indicator and Pause do
        // nothing until play starts.
        gameOver = true;
        playButton.gameObject.SetActive(false);
        player.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

        gameOverMenu.SetActive(false);
        player.transform.GetChild(0).gameObject.SetActive(true);

        IAPhandler.SelectThePlane();
        
        ResetGame();

        mainMenuOpen = true;

        // Move the in-game panel out of the screen and the main menu buttons back in, and when done enable the play button
        upperPanelInGame.transform.DOLocalMoveY(upperPanelInGame.transform.localPosition.y + upperPanelOuterPosY, 0).OnStart(() => {
                controlCanvas.SetActive(false);
        });
        lowerMainMenuButtons.transform.DOLocalMoveY(lowerButtonsInitPosY, 1).SetEase(Ease.Linear).OnStart(() =>
        {
            foreach (Image nextImg in mainMenuPanel.GetComponentsInChildren<Image>().ToList())
            {
                FadeImageWithText(nextImg, 1, 2f);
            }

            FadeImageWithText(playButton.GetComponent<Image>(), 1, 2f);

        }).OnComplete(() =>
        {
            // Play is enabled only after the buttons finish sliding in, so it cannot be pressed
            // mid-animation.
            playButton.gameObject.SetActive(true);
        });
    }

    // Lerp the main menu panels to upside of the screen and when done enable GameMenu gameobject
    public void OpenGameMenu()
    {
        AdsScript.instance.counter = 0;
        // Finishing pending tweens first ensures the menu has settled before the panels are moved
        // out.
        DOTween.CompleteAll();

        playButton.gameObject.SetActive(false);
        player.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 1);

        mainMenuOpen = false;

        // Force close any active scoreAnimations//
        CancelInvoke();
        instance.ShowGameStats();
        upperPanelInGame.transform.DOLocalMoveY(upperPanelInitPosy, 1).OnStart(() =>
        {
            FadeImageWithText(playButton.GetComponent<Image>(), 0, 0.5f);

            foreach (Image nextImg in mainMenuPanel.GetComponentsInChildren<Image>().ToList())
            {
                FadeImageWithText(nextImg, 0, 0.5f);
            }

        });
        ShowGameMenu();

        // gameOver is cleared and the timer started only when the buttons have left the screen, so
        // the run begins after the transition.
        lowerMainMenuButtons.transform.DOLocalMoveY(lowerMainMenuButtons.transform.localPosition.y + lowerButtonOuterPosY, 1).OnComplete(() =>
        {

            gameOver = false;
            
            controlCanvas.SetActive(true);

            Generator2.instance.CountDown();

            InvokeRepeating("GetTime", 1F, 1F);

        });

    }

    public void ShowGameMenu()
    {
        upperPanelInGame.transform.DOLocalMoveY(upperPanelInitPosy, 1).SetEase(Ease.Linear);

        
    }

    public void FadeImageWithText(Image go, float value, float t)
    {
        Debug.Log("Fading " + go.name + " to value " + value);
        go.GetComponent<Image>().DOFade(value, t);
        // Expects every faded image to have a Text on its first child; the text fades together
        // with the image.
        go.transform.GetChild(0).GetComponent<Text>().DOFade(value, t);
    }

    public void ShowGameOverPopUp()
    {
        AdsScript.instance.CheckAd();
        PlaneController.instance.joystick.angle = 0;
        PlaneController.instance.joystick.handle.localPosition = Vector3.zero;

        instance.gameOverMenu.SetActive(true);
        controlCanvas.SetActive(false);

        gameOverMenu.transform.Find("Time").Find("Timer Text").GetComponent<Text>().text = time.text;
        gameOverMenu.transform.Find("Score").Find("Score Text").GetComponent<Text>().text = score.text;

    }

    public void ShowGameStats()
    {
        health.text = PlaneController.instance.health.ToString();
        ammo.text = PlaneController.instance.ammo.ToString();
        score.text = PlaneController.instance.score.ToString();
        kills.text = PlaneController.instance.enemykilled.ToString();
    }
    #region Timer

    // Class to control the amound of seconds and minutes for the timer
    private void GetTime()
    {
        if(instance.gameOver == false)
        {
            // Set the amount of seconds with the global variable, to limit it to 60//
            s += 1;
            // The timer carries seconds into minutes and minutes into hours; hours never wrap.
            if (s >= 60)
            {
                // set the amount of seconds to 0 and increase the mins varaible
                s = 0;
                m += 1;
            }

            if (m >= 60)
            {
                m = 0;
                h += 1;
            }

            ConvertTimeToString();

        }

    }

    // Class that converts the time text into a string//
    private void ConvertTimeToString()
    {
        // set the string time too one by default//
        string secStr = s.ToString();
        if (s < 10)
        {
            // If there is a zero in the time then set the first value to zero//
            secStr = "0" + s.ToString();
        }

        string minStr = m.ToString();
        if (m < 10)
        {
            minStr = "0" + m.ToString();
        }
        string hourStr = h.ToString();
        if (h < 10)
        {
            hourStr = "0" + h.ToString();
        }

        time.text = hourStr + " : " + minStr + " : " + secStr;

        // Play Achievements
        if (PlayerPrefs.GetInt("achievement_learning_to_survive") != 1)
        {
            // Only the seconds field is tested, so this unlocks once a run reaches 30 seconds
            // within any minute; the PlayerPrefs flag stops it from being sent again.
            if (int.Parse(secStr) >= 30)
            {
                PlayGamesScript.instance.UnlockAchievement(GPGSIds.achievement_learning_to_survive);
                PlayerPrefs.SetInt("achievement_learning_to_survive", 1);
            }
        }

        if (PlayerPrefs.GetInt("achievement_expert_at_survival") != 1)
        {
            // Reads the minutes field, which wraps at 60, so it first becomes true at five minutes
            // of survival.
            if (int.Parse(minStr) >= 5)
            {
                PlayGamesScript.instance.UnlockAchievement(GPGSIds.achievement_expert_at_survival);
                PlayerPrefs.SetInt("achievement_expert_at_survival", 1);
            }
        }
    }
    #endregion

    // When you press the pause button gameOver becomes true and the game over popup is shown//
    public void Pause()
    {
        if(gameOver == false)
        {
            // Pausing ends the run: the player and spawned objects are reset before the popup
            // appears.
            instance.gameOver = true;
            // Call and restart all parameter to maintain a newstart//
            PlaneController.instance.ResetPlayer();
            RemoveDeletables();
            instance.ShowGameOverPopUp();
        }
        
    }

    // The time mechanic stops a new game has to be started //
    private void GameOver()
    {

    }

    // Class to delete enemy planes and stars in the game //
    public void RemoveDeletables()
    {
        // Destroys any gameobject with the tag enemy and any score comet with its arrow//
        List<GameObject> drones = GameObject.FindGameObjectsWithTag("enemy").ToList();
        foreach (var drone in drones)
        {
            Destroy(drone);
        }

        List<GameObject> scoreComets = GameObject.FindGameObjectsWithTag("score").ToList();
        foreach (var comet in scoreComets)
        {
            // The arrow is destroyed before the comet that references it.
            DestroyImmediate(comet.GetComponent<ScoreHandler>().arrow, true);
            Destroy(comet);
        }

    }
    // gameover is set to false and the time becomes 0//
    public void RestartGame()
    {
        // The timer invoke is cancelled before being restarted so GetTime is never scheduled
        // twice.
        CancelInvoke();

        ResetGame();

        player.transform.localPosition = new Vector3(0, -8.16f, 0);

        controlCanvas.SetActive(true);

        Generator2.instance.CountDown();

        InvokeRepeating("GetTime", 1F, 1F);

        gameOverMenu.SetActive(false);

        gameOver = false;

        AdsScript.instance.counter = 0;
        IAPhandler.SelectThePlane();
    }

    public void ShowShopPanel()
    {
        // Add some dance to show the shop//
        if(shopActive)
        {
            shopPanel.SetActive(false);
            mainMenuPanel.SetActive(true);
            player.transform.GetChild(0).gameObject.SetActive(true);
            IAPhandler.SelectThePlane();
            shopActive = false;
        }else
        {
            shopPanel.SetActive(true);
            mainMenuPanel.SetActive(false);
            player.transform.GetChild(0).gameObject.SetActive(false);
            shopActive = true;
        }
    }

    // Class to set back the values of the level and timer to 0
    private void ResetStats()
    {
        // Stops the timer before zeroing it so a pending tick cannot advance the cleared value.
        CancelInvoke("GetTime");
        s = 0;
        m = 0;
        h = 0;
        ConvertTimeToString();
        PlaneController.instance.ResetStats();
        ShowGameStats();
        AdsScript.instance.reviveBtn.interactable = true;
    }

    public void ControlSound()
    {
        List<AudioSource> audioSource = FindObjectsOfType<AudioSource>().ToList();

        // Each call toggles the state; only audio sources present at the moment of the call are
        // changed.
        if (music == false)
        {
            foreach (AudioSource audio in audioSource)
            {
                audio.enabled = true;
            }
            soundButton.sprite = musicOn;

            music = true;
        }
        else
        {
            foreach (AudioSource audio in audioSource)
            {
                audio.enabled = false;
            }

            soundButton.sprite = musicOff;
            music = false;
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
