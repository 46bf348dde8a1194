using UnityEngine;

// On each level button: the level's time, its kill targets and whether it is unlocked.
public class Level : MonoBehaviour
{
    public int levelNumber;
    public int time;
    public int animal01, animal02, animal03, animal04, animal05, animal06;
    public bool isUnlocked;

    void Start()
    {
        setLevelStatus();
    }

    public void setLevelStatus()
    {
        isUnlocked = levelNumber <= PlayerPrefs.GetInt("LevelsUnlocked", 1);
    }
}
