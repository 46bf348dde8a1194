using UnityEngine;
using Xunit;

// One short test for each thing the game does, with the branches that it rests on.
public class GameplayTests : GameTest
{
    [Fact]
    public void StartUpKeepsOneManagerAndShowsTheMainMenuWithLockedGunBadges()
    {
        GameObject second = new GameObject("UIManager2");
        second.AddComponent<UIManager>();
        // One frame runs the second manager's Awake; the asserts then expect it to be gone from
        // the world and the first manager to stay the instance.
        Engine.Frame(Program.FrameTime);

        Assert.DoesNotContain(second, GameObject.world);
        Assert.Same(ui, UIManager.Instance);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun01"));
        Assert.Equal(new[] { "MainMenuScreen", "lockedScreen" }, Program.Shown());
        Assert.True(GameObject.Find("Gun02").transform.FindChild("Image").gameObject.activeSelf);
    }

    [Fact]
    public void PlayOpensTheGameTypeUntilLevel4ThenTheGuns()
    {
        Play("OnPlayClick");
        Assert.True(Shows("SelectGameType") && !Shows("MainMenuScreen"));
        // Writing the key directly between two clicks shows the same button branching on the
        // unlocked level count.
        PlayerPrefs.SetInt("LevelsUnlocked", 4);
        Play("OnPlayClick");
        Assert.True(Shows("GunSelectScreen"));
    }

    [Fact]
    public void AnUnlockedGunIsChosenALockedOneIsNot()
    {
        PlayerPrefs.SetInt("Gun03", 1);
        Play("OnPlayClick", "OnGunSelect Gun03");
        Assert.Equal(2, ui.currentGun);
        Assert.True(Shows("SelectGameType"));
        Play("OnGunSelect Gun04");
        Assert.Equal(0, ui.currentGun);
        Assert.Contains("ad: ", output.ToString());
    }

    [Fact]
    public void HuntingOpensLevelsTrophyOnlyOnceUnlocked()
    {
        Play("OnPlayClick", "OnSelectTrophyType");
        Assert.True(Shows("SelectGameType") && !Shows("SelectLevelTrophy"));
        PlayerPrefs.SetInt("TrophyUnlocked", 1);
        Play("OnSelectTrophyType");
        Assert.True(Shows("SelectLevelTrophy"));
        Play("OnSelectHuntingType");
        Assert.True(Shows("SelectLevelScreen"));
    }

    [Fact]
    public void StartingALevelLoadsItsSceneTargetsAndInfo()
    {
        Play("LevelClick 5");
        Assert.True(Shows("MainMenuScreen") && !Shows("GameScene"));
        Play("LevelClick 1");
        Assert.True(Shows("Scene01") && Shows("GameScene") && Shows("GameSceneScreen") && !Shows("LevelInfoScreen"));
        // Level 1 is expected to give 45 seconds and 2 kills, and the info text splits the 45 into
        // 00 minutes and 45 seconds.
        Assert.Equal(45, ui.timer);
        Assert.Equal("KILL : 2", Program.Label("scoreText"));
        Assert.Equal("YOU HAVE 00MINS AND 45SECONDS", Program.Label("TimeDetails"));
        Assert.Contains("sound: wind (loop)", output.ToString());
        // The level info screen is expected only after a frame that ends a second later, so it is
        // still hidden just after LevelClick.
        Play("wait 1");
        Assert.True(Shows("LevelInfoScreen"));
        Assert.Equal(10f, ui.map.mapCamera.orthographicSize);
    }

    [Fact]
    public void LevelInfoStartsPlayAndTheInfoButtonPausesIt()
    {
        Play("LevelClick 1", "wait 1", "HideLevelInfo");
        Assert.True(ui.isGamePlaying && Shows("Controllers") && !Shows("LevelInfoScreen"));
        Play("OnInfoClicked");
        Assert.True(Shows("LevelInfoScreen"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheCountdownRunsPausesForInfoAndEndsTheGameBelowZero()
    {
        // Trace: 45 seconds minus three one-second frames shows 42. Two seconds on the info screen
        // take nothing, and two more played seconds leave 40.
        Play("LevelClick 1", "wait 1", "HideLevelInfo", "wait 3");
        Assert.Equal("TIME: 00,42", Program.Label("timeText"));
        Play("OnInfoClicked", "wait 2", "HideLevelInfo", "wait 2");
        Assert.Equal(40, ui.timer);
        // From 1, the next second reaches 0 without a game over; only the second after that, going
        // below zero, is expected to end the game.
        ui.timer = 1;
        Play("wait 1");
        Assert.False(Shows("GameOverScreen"));
        Play("wait 1");
        Assert.True(Shows("GameOverScreen"));
    }

    [Fact]
    public void WantedKillsCountDownToCompletionAnUnwantedOneEndsTheGame()
    {
        // Level 1 wants one animal02 and one animal05. The first kill lowers the count from 2 to
        // 1, and the second kill completes the level after a short wait. In the replay, a second
        // animal02 counts as unwanted and ends the game.
        Play("LevelClick 1", "Killed animal02");
        Assert.Equal("KILL : 1", Program.Label("scoreText"));
        Play("Killed animal05", "wait 0.2");
        Assert.True(Shows("LevelCompleteScreen"));
        Play("LevelClick 1", "Killed animal02", "Killed animal02", "wait 0.2");
        Assert.True(Shows("GameOverScreen"));
    }

    [Fact]
    public void GameOverStopsPlayAndRetryStartsTheSameLevel()
    {
        Play("LevelClick 1", "wait 1", "HideLevelInfo");
        // A held stick and a zoomed camera are set up so the asserts can show that game over
        // resets the axis to 0 and the field of view to 60.
        Input.axes["Horizontal"] = 0.5f;
        ui.player.GetComponent<FPSInputControllerMobile>().playerCamera.fieldOfView = 20f;
        Play("ShowGameOver");
        Assert.True(Shows("GameOverScreen") && !Shows("GameSceneScreen") && !Shows("GameScene") && !Shows("Controllers"));
        Assert.False(ui.isGamePlaying);
        Assert.Equal(0f, Input.GetAxis("Horizontal"));
        Assert.Equal(60f, ui.player.GetComponent<FPSInputControllerMobile>().playerCamera.fieldOfView);
        Assert.Contains("sound: menuMusic (loop)", output.ToString());
        // Lowering the timer first lets the retry prove that the level's 45 seconds are loaded
        // again.
        ui.timer = 3;
        Play("OnRetryButtonClick");
        Assert.True(Shows("GameSceneScreen") && Shows("GameScene") && !Shows("GameOverScreen"));
        Assert.Equal(45, ui.timer);
        Play("ShowGameOver", "HideGameOver");
        Assert.False(Shows("GameOverScreen"));
    }

    [Fact]
    public void CompletingTheNewestLevelUnlocksTheNextAndNextStartsIt()
    {
        Play("LevelClick 1", "ShowLevelComplete");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.True(Level(2).isUnlocked && !Level(3).isUnlocked);
        Play("OnNextButtonClick");
        Assert.Equal(2, ui.lvl.levelNumber);
        Assert.True(Shows("Scene02") && !Shows("LevelCompleteScreen"));
        Play("ShowLevelComplete", "HideLevelComplete");
        Assert.False(Shows("LevelCompleteScreen") || Shows("GameScene"));
    }

    [Fact]
    public void PauseStopsPlayAndResumeGoesBack()
    {
        // The timer still reads 45 after two paused seconds, because the pause stops the
        // countdown.
        Play("LevelClick 1", "wait 1", "HideLevelInfo", "OnPauseButtonClick", "wait 2");
        Assert.True(Shows("PauseScreen") && !Shows("GameSceneScreen") && !Shows("Controllers"));
        Assert.Equal(45, ui.timer);
        Play("OnResumeButtonClick", "wait 1");
        Assert.True(ui.isGamePlaying && Shows("GameSceneScreen") && !Shows("PauseScreen"));
    }

    [Fact]
    public void MenuButtonsLeadToTheMainMenuAndTheGuns()
    {
        Play("OnPlayClick", "OnPlayNow");
        Assert.True(Shows("MainMenuScreen"));
        Play("OnClaimButtonClick");
        Assert.True(Shows("GunSelectScreen"));
        Play("OnPlayNow", "OnGoHuntButtonClick");
        Assert.True(Shows("GunSelectScreen"));
    }

    [Fact]
    public void BloodShowsForHalfASecond()
    {
        // One frame of half a second is enough for the blood effect to be hidden again.
        Play("ShowBloodSplat");
        Assert.True(Shows("BloodEffect"));
        Play("wait 0.5");
        Assert.False(Shows("BloodEffect"));
    }

    [Fact]
    public void StoreLinksOpenTheDeveloperAndTheGamePages()
    {
        Play("OnShowMoreGames", "OnRateUsClicked");
        Assert.Contains("open: https://play.google.com/store/apps/developer?id=", output.ToString());
        Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.zombiehunter", output.ToString());
    }

    [Fact]
    public void PurchasesAnswerUnpaid()
    {
        Play("OnNoadsClicked", "OnRestoreClicked");
        Assert.Contains("purchase com.example.zombiehunter.noads: not paid", output.ToString());
        Assert.Contains("restore: nothing was restored", output.ToString());
    }

    [Fact]
    public void TheFreeCameraMovesAtSpeedAndTwiceThatWithShift()
    {
        // The free camera's position traces both moves: the first adds 10 along z, and the shifted
        // one adds 20 along x.
        Play("move 0 1 1", "move 1 0 1 shift");
        Assert.Equal("(20.0, 0.0, 10.0)", Program.freeCamera.transform.position.ToString());
    }

    [Fact]
    public void WaterTriggersTurnTheWaterSoundOnAndOff()
    {
        Play("enter Water");
        Assert.True(AudioManager.Instance.waterSource.isPlaying);
        // Leaving a trigger other than Water keeps the sound on. Each change takes effect in the
        // frame after the line, when AudioManager.Update polls the flag.
        Play("exit Sand");
        Assert.True(AudioManager.Instance.waterSource.isPlaying);
        Play("exit Water");
        Assert.False(AudioManager.Instance.waterSource.isPlaying);
    }
}
