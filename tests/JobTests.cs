using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job of shared/JOBS.md, numbered as there.
public class JobTests : GameTest
{
    [Fact]
    public void Job01_StartUpKeepsOneManagerAndShowsTheMainMenuWithLockedGunBadges()
    {
        GameObject second = new GameObject("UIManager2");
        second.AddComponent<UIManager>();
        Engine.Frame(Program.FrameTime);

        Assert.DoesNotContain(second, GameObject.world);
        Assert.Same(ui, UIManager.Instance);
        Assert.Equal(1, PlayerPrefs.GetInt("Gun01"));
        Assert.Equal(new[] { "MainMenuScreen", "lockedScreen" }, Program.Shown());
        Assert.True(GameObject.Find("Gun02").transform.FindChild("Image").gameObject.activeSelf);
    }
}
