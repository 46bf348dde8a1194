/*
 * Checks the branches behind level completion, level start and enemy spawning. It sets PlayerPrefs
 * and Level fields directly, plays one command, and then reads the prefs, the labels, the shown
 * objects and the objects tagged "animals".
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that play rests on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Sets the unlocked count before pointing the manager at the level, so that ShowLevelComplete
    /// sees both.
    /// </summary>
    void Complete(int level, int levelsUnlocked)
    {
        PlayerPrefs.SetInt("LevelsUnlocked", levelsUnlocked);
        ui.lvl = Level(level);
        Play("ShowLevelComplete");
    }

    [Fact]
    public void ShowLevelComplete_UnlocksFromTheNewestLevelOnlyUpTo20WithGunsAt4_7_16()
    {
        // Level 1 is not the newest of 3 unlocked levels, so the count stays 3 and no gun opens.
        // Completing level 3 then raises the count to 4 and unlocks Gun02, which hides its badge
        // image.
        Complete(1, 3);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gun02"));
        Complete(3, 3);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Gun02"));
        Assert.False(GameObject.Find("Gun02").transform.FindChild("Image").gameObject.activeSelf);
        Complete(6, 6);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun03"));
        // Reaching level 16 opens Gun05, while Gun04 stays locked.
        Complete(15, 15);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun05"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gun04"));
        // At 20 the count stops growing.
        Complete(20, 20);
        Assert.Equal(20, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void ShowLevelComplete_Level10UnlocksTheTrophyHuntAllGunsAndLevel13KeepingLaterOnes()
    {
        // With the default count of 1, level 10 raises the count to 13 and opens the trophy hunt
        // and guns 2 to 5; from a count of 16 it keeps 16.
        ui.lvl = Level(10);
        Play("ShowLevelComplete");
        Assert.Equal(1, PlayerPrefs.GetInt("TrophyUnlocked"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 2, 3, 4, 5 }.Select(i => PlayerPrefs.GetInt("Gun0" + i)));
        Assert.True(Level(13).isUnlocked && !Level(14).isUnlocked);
        Assert.True(Shows("UnlockHunt") && !Shows("lockedScreen"));
        Complete(10, 16);
        Assert.Equal(16, PlayerPrefs.GetInt("LevelsUnlocked"));
    }

    [Fact]
    public void LevelClick_SceneRadarAndWolfFollowTheLevelNumber()
    {
        // The levels are marked unlocked by hand, since LevelClick is expected to ignore locked
        // levels, as level 5 shows in GameplayTests.
        foreach (int number in new[] { 2, 13, 14, 15 })
        {
            Level(number).isUnlocked = true;
        }
        Play("LevelClick 2");
        Assert.True(Shows("Scene02") && !Shows("Scene01"));
        Assert.Equal(10f, ui.map.radarDistance);
        Play("LevelClick 13");
        Assert.True(Shows("Scene03") && !Shows("Scene02"));
        Assert.Equal(100f, ui.map.radarDistance);
        Play("LevelClick 14");
        Assert.True(Shows("Scene04") && !Shows("Scene03"));
        Assert.Equal(50f, ui.map.radarDistance);
        Assert.DoesNotContain("sound: wolf", output.ToString());
        Play("LevelClick 15");
        Assert.Contains("sound: wolf", output.ToString());
    }

    [Fact]
    public void SetLabels_WritesEachTargetWithItsPluralAndSetsTheSpawnFlags()
    {
        Level first = Level(1);
        // Trace: the targets become 0, then 2 of animal03 and 1 of animal04. This gives KILL : 3,
        // one singular and one plural label, and spawn flags only for 3 and 4.
        first.animal02 = first.animal05 = 0;
        first.animal03 = 2;
        first.animal04 = 1;
        Play("LevelClick 1");
        Assert.Equal("/KILL 1 FEMALE ZOMBIE/KILL 2 ZOMBIES", Program.Label("labelOne"));
        Assert.Equal("KILL : 3", Program.Label("scoreText"));
        Assert.Equal("001100", string.Concat(Enumerable.Range(1, 6).Select(i => PlayerPrefs.GetInt("Spawn0" + i))));
    }

    [Fact]
    public void EnemySpawner_SpawnsOnItsFlagAtItsPlaceAndDeleteAllEnemiesBeginsANewRound()
    {
        Play("LevelClick 1");
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("animals");
        Assert.Equal(new[] { "Enemy02(Clone)", "Enemy02(Clone)", "Enemy05(Clone)", "Enemy05(Clone)" }, enemies.Select(e => e.name).OrderBy(n => n));
        Assert.Equal(50f, enemies.First(e => e.name == "Enemy05(Clone)").transform.position.x);
        // Spawner02 deletes its two clones. On the next frame its list is empty while its flag is
        // still 1, so it spawns two more, and the deleted ones stay out of the world.
        GameObject.Find("Spawner02").GetComponent<EnemySpawner>().DeleteAllEnemies();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("animals").Length);
        Play("wait 0.1");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("animals").Length);
        Assert.Equal(2, enemies.Count(e => !GameObject.world.Contains(e)));
    }
}
