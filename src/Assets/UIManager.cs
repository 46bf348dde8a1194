/*
 * Drives the game's menus and level flow through one persistent UIManager, reached from other
 * scripts via Instance. Screens are shown and hidden by tweening their scale between 0 and 1, with
 * tweens ignoring time scale so they still animate while the game is paused. A level runs in this
 * order: LevelClick loads its targets and timer, showLevelInfo appears after one second,
 * HideLevelInfo starts a once-per-second SetTimer countdown, and Killed counts targets down until
 * ShowLevelComplete or ShowGameOver ends the run. Progress (unlocked levels, guns, trophy mode)
 * and per-level spawn flags are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Holds the first UIManager that ran Start; later copies destroy themselves, so this stays the
    /// single instance.
    /// </summary>
    private static UIManager _instance;

    /// <summary>
    /// Zero-based index of the chosen gun: 0 when the gun screen is skipped or a locked gun is
    /// tapped, otherwise taken from the digit in the button name.
    /// </summary>
    public int currentGun;

    /// <summary>
    /// Target kinds passed to Killed; each maps to one of the per-level remaining-kill counters
    /// below.
    /// </summary>
    public enum EnemyTypes
    {
        animal01,
        animal02,
        animal03,
        animal04,
        animal05,
        animal06,
    }

    public GameObject MainMenuScreen;
    public GameObject PauseScreen;
    public GameObject SelectLevelScreen;
    public GameObject SelectLevelTrophy;
    public GameObject GameSceneScreen;
    public GameObject LevelInfoScreen;
    public GameObject GameOverScreen;
    public GameObject LevelCompleteScreen;
    public GameObject GunSelectScreen;
    public GameObject SelectGameType;
    public GameObject UnlockGunScreen;
    public GameObject UnlockHunt;
    public GameObject BloodEffect;
    public GameObject level;
    public GameObject lockedScreen;
    public GameObject Scene01, Scene02, Scene03, Scene04;
    public GameObject SnowFall;
    public GameObject Controllers;
    public GameObject GameScene;

    /// <summary>
    /// Only the length is read here: SetPrices checks gun buttons numbered from 2 up to this
    /// length.
    /// </summary>
    public string[] gunPrices;
    Text timeLabel;
    Text scoreLabel;
    Text labelOne;
    Text labelTwo;
    Text labelThree;
    Text totalTimeLabel;

    /// <summary>
    /// Gates the timer display and the countdown; SetTimer does nothing while this is false, so
    /// pausing halts the clock without cancelling its repeating invoke.
    /// </summary>
    public bool isGamePlaying = false;

    /// <summary>
    /// Level chosen last in LevelClick; Next, Retry and ShowLevelComplete read its levelNumber.
    /// </summary>
    public Level lvl;

    /// <summary>
    /// Seconds left in the current level, loaded from the level and decremented once per second by
    /// SetTimer.
    /// </summary>
    public int timer;
    /// <summary>
    /// Kills still needed of each target kind; copied from the level in LevelClick and decremented
    /// by Killed.
    /// </summary>
    int animal01, animal02, animal03, animal04, animal05, animal06;
    public MapCanvasController map;
    public Transform player;
    /// <summary>
    /// Player position captured at first start so Reset can return the player there before each
    /// level.
    /// </summary>
    Vector3 startingPos;

    /// <summary>
    /// Singleton setup: only the first instance reads prices and labels, marks Gun01 as owned in
    /// PlayerPrefs and survives scene loads; any later duplicate is destroyed at once.
    /// </summary>
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            SetPrices();
            setReferences();
            PlayerPrefs.SetInt("Gun01", 1);
            PlayerPrefs.Save();
            DontDestroyOnLoad(this.gameObject);
            // Captured after DontDestroyOnLoad so Reset always uses this first position.
            startingPos = player.position;
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
    }

    /// <summary>
    /// Caches the HUD text components by object name; GameObject.Find returns only active objects,
    /// so this runs before HideObjects.
    /// </summary>
    void setReferences()
    {
        Controllers.transform.position = new Vector3(0f, 0f, 10f);
        timeLabel = GameObject.Find("timeText").GetComponent<Text>();
        scoreLabel = GameObject.Find("scoreText").GetComponent<Text>();
        labelOne = GameObject.Find("labelOne").GetComponent<Text>();
        totalTimeLabel = GameObject.Find("TimeDetails").GetComponent<Text>();
        HideObjects();
    }

    /// <summary>
    /// Hides the screens by scaling them to zero rather than deactivating them, so they stay active
    /// and GameObject.Find can still reach the buttons inside them, as SetPrices does.
    /// </summary>
    void HideObjects()
    {
        GunSelectScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        SelectLevelScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameSceneScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        LevelInfoScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameOverScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        LevelCompleteScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        SelectGameType.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        SelectLevelTrophy.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        UnlockGunScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        UnlockHunt.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        PauseScreen.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
    }

    public static UIManager Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Redraws the clock each frame while playing, using integer division for minutes: timer 125
    /// gives 125/60 = 2 and 125%60 = 5, so "TIME: 02,05".
    /// </summary>
    public void Update()
    {
        if (isGamePlaying)
        {
            String minutes = Mathf.Floor(timer / 60).ToString("00");
            String seconds = Mathf.Floor(timer % 60).ToString("00");
            timeLabel.text = "TIME: " + minutes + "," + seconds;
        }
    }
    /// <summary>
    /// Pauses after showing the level info; the order matters because showLevelInfo sets time scale
    /// back to 1, which the following line overrides with 0.
    /// </summary>
    public void OnInfoClicked()
    {
        AudioManager.Instance.ButtonClickSound();
        showLevelInfo();
        Time.timeScale = 0.0f;
    }
    /// <summary>
    /// Clears virtual joystick axes first so no held input keeps moving the player, then hides the
    /// controls and swaps the HUD for the pause screen without changing time scale.
    /// </summary>
    public void OnPauseButtonClick()
    {
        ResetInputs();
        Controllers.SetActive(false);
        isGamePlaying = false;
        AdsManager.Instance.ShowAds();
        iTween.ScaleTo(PauseScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(GameSceneScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    public void OnResumeButtonClick()
    {
        Controllers.SetActive(true);
        isGamePlaying = true;
        iTween.ScaleTo(PauseScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(GameSceneScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    /// <summary>
    /// Players with more than three unlocked levels pick a gun first; others skip straight to the
    /// game type screen with gun 0.
    /// </summary>
    public void OnPlayClick()
    {
        iTween.ScaleTo(MainMenuScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        if (PlayerPrefs.GetInt("LevelsUnlocked", 1) > 3)
        {
            SetPrices();
            iTween.ScaleTo(GunSelectScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        }
        else
        {
            currentGun = 0;
            iTween.ScaleTo(SelectGameType, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        }
        AudioManager.Instance.ButtonClickSound();
    }
    /// <summary>
    /// The button's name is also its PlayerPrefs key, so a value of 1 means that gun is owned. For
    /// a button named "Gun03", Substring(4, 1) is "3", so currentGun becomes 2. A locked gun resets
    /// currentGun to 0 and leaves the gun screen open; ads are shown in both cases.
    /// </summary>
    public void OnGunSelect(Button button)
    {
        if (PlayerPrefs.GetInt(button.name, 0) == 1)
        {
            iTween.ScaleTo(GunSelectScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
            if (PlayerPrefs.GetInt("TrophyUnlocked", 0) == 1)
            {
                lockedScreen.SetActive(false);
            }
            currentGun = int.Parse(button.name.Substring(4, 1)) - 1;
            AudioManager.Instance.ButtonClickSound();
            iTween.ScaleTo(SelectGameType, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        }
        else
        {
            currentGun = 0;
        }
        AdsManager.Instance.ShowAds();
    }
    public void OnSelectHuntingType()
    {
        AudioManager.Instance.ButtonClickSound();
        iTween.ScaleTo(SelectGameType, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(SelectLevelScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    /// <summary>
    /// Does nothing until trophy mode has been unlocked by finishing level 10 in ShowLevelComplete.
    /// </summary>
    public void OnSelectTrophyType()
    {
        if (PlayerPrefs.GetInt("TrophyUnlocked", 0) == 1)
        {
            AudioManager.Instance.ButtonClickSound();
            iTween.ScaleTo(SelectGameType, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
            iTween.ScaleTo(SelectLevelTrophy, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        }
    }
    /// <summary>
    /// Shows the blood overlay for half a second; HideBloodSplat is scheduled by name, so renaming
    /// it would stop the overlay from clearing.
    /// </summary>
    public void ShowBloodSplat()
    {
        BloodEffect.SetActive(true);
        Invoke("HideBloodSplat", 0.5f);
    }
    public void HideBloodSplat()
    {
        BloodEffect.SetActive(false);
    }
    /// <summary>
    /// For each gun button "Gun02" up to "Gun0" plus the length of gunPrices, shows its "Image"
    /// child while the gun is unowned and hides it once owned. Gun01 is never checked, since Start
    /// always marks it owned.
    /// </summary>
    void SetPrices()
    {
        string buttonName = "Gun0";
        for (int i = 2; i <= gunPrices.Length; i++)
        {
            GameObject purchaseButton = GameObject.Find(buttonName + i).transform.FindChild("Image").gameObject;
            if (PlayerPrefs.GetInt(buttonName + i, 0) == 0)
            {
                purchaseButton.SetActive(true);
            }
            else
            {
                purchaseButton.SetActive(false);
            }
        }
    }
    public void OnShowMoreGames()
    {
        AudioManager.Instance.ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
    }
    /// <summary>
    /// Buys the first entry in the IAP manager's Android SKU list as a non-consumable item.
    /// </summary>
    public void OnNoadsClicked()
    {
        IAPManager.Instance.PurchaseNonConsumableItem(IAPManager.Instance.androidSKUs[0]);
        AudioManager.Instance.ButtonClickSound();
    }
    public void OnRestoreClicked()
    {
        IAPManager.Instance.RestorePurchases();
        AudioManager.Instance.ButtonClickSound();
    }
    /// <summary>
    /// Opens this app's own store page, built from the application identifier.
    /// </summary>
    public void OnRateUsClicked()
    {
        AudioManager.Instance.ButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    /// <summary>
    /// Called once per second by InvokeRepeating from HideLevelInfo. The game only ends when the
    /// count drops below zero, so a level with 60 seconds ends on the 61st call.
    /// </summary>
    public void SetTimer()
    {
        if (!isGamePlaying) { return; }
        timer--;
        if (timer < 0)
        {
            ShowGameOver();
        }
    }
    /// <summary>
    /// Asks every object tagged "lvl" to refresh its own lock state, so newly unlocked levels show
    /// after a win.
    /// </summary>
    void setLevelStatus()
    {
        GameObject[] levels = GameObject.FindGameObjectsWithTag("lvl");
        foreach (GameObject level in levels)
        {
            level.GetComponent<Level>().setLevelStatus();
        }
    }

    /// <summary>
    /// Level buttons are found by name, and OnNextButtonClick and OnRetryButtonClick pass level
    /// numbers as names, so buttons must be named "1", "2" and so on. A locked level only plays a
    /// click sound.
    /// </summary>
    public void LevelClick(string buttonName)
    {
        lvl = GameObject.Find(buttonName).GetComponent<Level>();
        if (lvl.isUnlocked)
        {
            iTween.ScaleTo(SelectLevelScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
            iTween.ScaleTo(GameSceneScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
            iTween.ScaleTo(SelectLevelTrophy, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));

            // Clears the previous round's enemies and returns the player to the start before the
            // new scene is set up.
            Reset();
            // Levels 1 to 12 alternate Scene01 (odd) and Scene02 (even) with radar range 10; from
            // 13 on, odd levels use Scene03 with range 100 and even levels use Scene04 with range
            // 50, so level 14 gets Scene04 and 50.
            if (lvl.levelNumber < 13)
            {
                if (lvl.levelNumber % 2 == 1)
                {
                    Scene01.SetActive(true);
                    Scene02.SetActive(false);
                    Scene03.SetActive(false);
                    Scene04.SetActive(false);
                }
                else
                {
                    Scene02.SetActive(true);
                    Scene01.SetActive(false);
                    Scene03.SetActive(false);
                    Scene04.SetActive(false);
                }
                map.radarDistance = 10.0f;
            }
            else
            {
                if (lvl.levelNumber % 2 == 1)
                {
                    Scene03.SetActive(true);
                    Scene02.SetActive(false);
                    Scene01.SetActive(false);
                    Scene04.SetActive(false);
                    map.radarDistance = 100.0f;
                }
                else
                {
                    Scene04.SetActive(true);
                    Scene02.SetActive(false);
                    Scene03.SetActive(false);
                    Scene01.SetActive(false);
                    map.radarDistance = 50.0f;
                }
            }
            GameScene.SetActive(true);
            AudioManager.Instance.PlayWindEffect();
            timer = lvl.time;
            animal01 = lvl.animal01;
            animal02 = lvl.animal02;
            animal03 = lvl.animal03;
            animal06 = lvl.animal06;
            animal04 = lvl.animal04;
            animal05 = lvl.animal05;
            AudioManager.Instance.ButtonLevelSound();
            SetLabels();
            // The info screen appears after one second; the countdown starts only when the player
            // dismisses it in HideLevelInfo.
            Invoke("showLevelInfo", 1.0f);
            if (lvl.levelNumber == 15 || lvl.levelNumber == 17 || lvl.levelNumber == 19)
            {
                AudioManager.Instance.PlayWolfSound();
            }
        }
        else
        {
            AudioManager.Instance.ButtonClickSound();
        }
    }

    /// <summary>
    /// Also stops any running countdown, so time is not lost while the info is on screen, whether
    /// shown at level start or from the info button.
    /// </summary>
    void showLevelInfo()
    {
        iTween.ScaleTo(LevelInfoScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        Time.timeScale = 1.0f;
        CancelInvoke("SetTimer");
    }

    /// <summary>
    /// Starts the level proper: shows the controls, allows the clock to tick and begins calling
    /// SetTimer every second after a one-second delay.
    /// </summary>
    public void HideLevelInfo()
    {
        iTween.ScaleTo(LevelInfoScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        AudioManager.Instance.ButtonClickSound();
        Controllers.SetActive(true);
        isGamePlaying = true;
        Time.timeScale = 1.0f;
        InvokeRepeating("SetTimer", 1.0f, 1.0f);
    }

    /// <summary>
    /// Ends a failed run: clears inputs, stops the countdown, ends scope zoom on the player tagged
    /// "Player", swaps to the game over screen and hides the play scene.
    /// </summary>
    public void ShowGameOver()
    {
        ResetInputs();
        Time.timeScale = 1.0f;
        isGamePlaying = false;
        CancelInvoke("SetTimer");
        Controllers.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputControllerMobile>().onZoomEnd();
        iTween.ScaleTo(GameSceneScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(GameOverScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        GameScene.SetActive(false);
        AudioManager.Instance.GameOverSound();
        AudioManager.Instance.PlayMenuBG();
        AdsManager.Instance.ShowAds();
    }

    /// <summary>
    /// Zeroes the four virtual joystick axes so a stick held at the moment a screen changes does
    /// not keep moving or turning the player.
    /// </summary>
    void ResetInputs()
    {
        ETCInput.ResetAxis("HorizontalRot");
        ETCInput.ResetAxis("Horizontal");
        ETCInput.ResetAxis("VerticalRot");
        ETCInput.ResetAxis("Vertical");
    }

    public void HideGameOver()
    {
        AudioManager.Instance.ButtonClickSound();
        iTween.ScaleTo(GameOverScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    /// <summary>
    /// Finishing level 10 unlocks trophy mode, guns 2 to 5 and at least level 13. Otherwise
    /// progress moves forward only when the highest unlocked level is the one just finished and
    /// that level is below 20. For example, finishing level 6 with LevelsUnlocked at 6 sets it to 7
    /// and unlocks Gun03; replaying level 3 later changes nothing.
    /// </summary>
    public void ShowLevelComplete()
    {
        ResetInputs();
        Time.timeScale = 1.0f;
        isGamePlaying = false;
        CancelInvoke("SetTimer");
        Controllers.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputControllerMobile>().onZoomEnd();
        iTween.ScaleTo(GameSceneScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        if (lvl.levelNumber == 10)
        {
            PlayerPrefs.SetInt("TrophyUnlocked", 1);
            PlayerPrefs.SetInt("LevelsUnlocked", Mathf.Max(PlayerPrefs.GetInt("LevelsUnlocked", 1), 13));
            PlayerPrefs.SetInt("Gun02", 1);
            PlayerPrefs.SetInt("Gun03", 1);
            PlayerPrefs.SetInt("Gun04", 1);
            PlayerPrefs.SetInt("Gun05", 1);
            PlayerPrefs.Save();
            // Reads the flag just written above, so the trophy lock overlay is hidden right away.
            if (PlayerPrefs.GetInt("TrophyUnlocked", 0) == 1)
            {
                lockedScreen.SetActive(false);
            }
            iTween.ScaleTo(UnlockHunt, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        }
        else if (lvl.levelNumber == PlayerPrefs.GetInt("LevelsUnlocked", 1) && PlayerPrefs.GetInt("LevelsUnlocked", 1) < 20)
        {
            PlayerPrefs.SetInt("LevelsUnlocked", lvl.levelNumber + 1);
            if (lvl.levelNumber + 1 == 4 && PlayerPrefs.GetInt("Gun02", 0) == 0)
            {
                iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
                PlayerPrefs.SetInt("Gun02", 1);
            }
            if (lvl.levelNumber + 1 == 7)
            {
                iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
                PlayerPrefs.SetInt("Gun03", 1);
            }
            if (lvl.levelNumber + 1 == 11)
            {
                iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
                PlayerPrefs.SetInt("Gun04", 1);
            }
            if (lvl.levelNumber + 1 == 16)
            {
                iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
                PlayerPrefs.SetInt("Gun05", 1);
            }
            AudioManager.Instance.PlayMenuBG();
            AudioManager.Instance.LevelCompleteSound();
            PlayerPrefs.Save();
            // Refreshes the gun buttons' lock images so a gun unlocked just now shows as owned.
            SetPrices();
        }
        GameScene.SetActive(false);
        setLevelStatus();
        AdsManager.Instance.ShowAds();
    }
    /// <summary>
    /// Loads the level numbered one above the current one by its button name, for example level 7
    /// loads "8", then closes the completion screen.
    /// </summary>
    public void OnNextButtonClick()
    {
        LevelClick((lvl.levelNumber + 1).ToString());
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    public void OnRetryButtonClick()
    {
        LevelClick(lvl.levelNumber.ToString());
        iTween.ScaleTo(GameOverScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    public void HideLevelComplete()
    {
        GameScene.SetActive(false);
        AudioManager.Instance.ButtonClickSound();
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    /// <summary>
    /// Builds the objective text from the remaining kill counts. Kinds 02, 06 and 05 are appended
    /// on the first line with no separator; 01, 04 and 03 each start a new line. With animal02 = 3
    /// and animal01 = 1 the text is "Kill 3 ZOMBIES" then "KILL 1 ZOMBIE" on the next line. A count
    /// above one adds "S".
    /// </summary>
    public void SetLabels()
    {
        int animal01Status = 0, animal02Status = 0, animal03Status = 0, animal04Status = 0, animal05Status = 0, animal06Status = 0;
        string labelTextOne = string.Empty;
        string suffix = string.Empty;

        if (animal02 == 0)
        {
            animal02Status = 0;
        }
        else
        {
            if (animal02 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "Kill " + animal02 + " ZOMBIE" + suffix;
            animal02Status = 1;
        }
        if (animal06 == 0)
        {
            animal06Status = 0;
        }
        else
        {
            if (animal06 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "KILL " + animal06 + " FEMALE ZOMBIE" + suffix;
            animal06Status = 1;
        }
        if (animal05 == 0)
        {
            animal05Status = 0;
        }
        else
        {
            if (animal05 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "KILL " + animal05 + " ZOMBIE" + suffix;
            animal05Status = 1;
        }

        if (animal01 == 0)
        {
            animal01Status = 0;
        }
        else
        {
            if (animal01 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "\nKILL " + animal01 + " ZOMBIE" + suffix;
            animal01Status = 1;
        }
        if (animal04 == 0)
        {
            animal04Status = 0;
        }
        else
        {
            if (animal04 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "\nKILL " + animal04 + " FEMALE ZOMBIE" + suffix;
            animal04Status = 1;
        }
        if (animal03 == 0)
        {
            animal03Status = 0;
        }
        else
        {
            if (animal03 > 1)
            {
                suffix = "S";
            }
            else
            {
                suffix = string.Empty;
            }
            labelTextOne = labelTextOne + "\nKILL " + animal03 + " ZOMBIE" + suffix;
            animal03Status = 1;
        }
        // Stores which target kinds appear in this level (1 when its count is non-zero) under
        // Spawn01 to Spawn06 in PlayerPrefs.
        PlayerPrefs.SetInt("Spawn01", animal01Status);
        PlayerPrefs.SetInt("Spawn02", animal02Status);
        PlayerPrefs.SetInt("Spawn03", animal03Status);
        PlayerPrefs.SetInt("Spawn04", animal04Status);
        PlayerPrefs.SetInt("Spawn05", animal05Status);
        PlayerPrefs.SetInt("Spawn06", animal06Status);
        PlayerPrefs.Save();
        labelOne.text = labelTextOne;
        totalTimeLabel.text = "YOU HAVE " + Mathf.Floor(timer / 60).ToString("00") + "MINS AND " + Mathf.Floor(timer % 60).ToString("00") + "SECONDS";
        timeLabel.text = "TIME: " + Mathf.Floor(timer / 60).ToString("00") + " , " + Mathf.Floor(timer % 60).ToString("00");
        // The kill label shows the total still needed, not the number already killed.
        scoreLabel.text = "KILL : " + (animal02 + animal05 + animal03 + animal04 + animal01 + animal06);
    }
    public void OnPlayNow()
    {
        iTween.ScaleTo(GameOverScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(MainMenuScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        AdsManager.Instance.ShowAds();
        AudioManager.Instance.ButtonClickSound();
    }
    public void OnClaimButtonClick()
    {
        iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(GunSelectScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        AudioManager.Instance.ButtonClickSound();
    }
    public void OnGoHuntButtonClick()
    {
        iTween.ScaleTo(UnlockHunt, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(UnlockGunScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(LevelCompleteScreen, iTween.Hash("x", 0f, "y", 0f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        iTween.ScaleTo(GunSelectScreen, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        AudioManager.Instance.ButtonClickSound();
    }

    /// <summary>
    /// Counts a kill against the matching target kind while that kind still has kills left. Killing
    /// a kind not required, or one whose count is already zero, schedules game over after 0.2
    /// seconds. When all counts reach zero, level complete is scheduled after 0.2 seconds.
    /// </summary>
    public void Killed(EnemyTypes enemy)
    {
        if (enemy == EnemyTypes.animal01 && animal01 > 0)
        {
            animal01 -= 1;
        }
        else if (enemy == EnemyTypes.animal04 && animal04 > 0)
        {
            animal04 -= 1;
        }
        else if (enemy == EnemyTypes.animal02 && animal02 > 0)
        {
            animal02 -= 1;
        }
        else if (enemy == EnemyTypes.animal05 && animal05 > 0)
        {
            animal05 -= 1;
        }
        else if (enemy == EnemyTypes.animal03 && animal03 > 0)
        {
            animal03 -= 1;
        }
        else if (enemy == EnemyTypes.animal06 && animal06 > 0)
        {
            animal06 -= 1;
        }
        else
        {
            Invoke("ShowGameOver", 0.2f);
        }
        scoreLabel.text = "KILL : " + (animal02 + animal05 + animal03 + animal04 + animal01 + animal06);
        if (animal02 + animal05 + animal03 + animal04 + animal01 + animal06 <= 0)
        {
            Invoke("ShowLevelComplete", 0.2f);
        }
    }

    /// <summary>
    /// Destroys every object tagged "animals", tells each "spawner" to delete its enemies and moves
    /// the player back to the position saved in Start.
    /// </summary>
    private void Reset()
    {
        GameObject[] animals = GameObject.FindGameObjectsWithTag("animals");
        foreach (GameObject animal in animals)
        {
            Destroy(animal);
        }
        GameObject[] spawners = GameObject.FindGameObjectsWithTag("spawner");
        foreach (GameObject spawner in spawners)
        {
            spawner.GetComponent<EnemySpawner>().DeleteAllEnemies();
        }
        player.position = startingPos;
    }
}
