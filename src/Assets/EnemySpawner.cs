using UnityEngine;
using System.Collections.Generic;

// While its flag (one of Spawn01..Spawn06) is 1 and none of its enemies is left, spawns count enemies at its position.
// DeleteAllEnemies (or UIManager.Reset's sweep of the "animals") ends the round.
public class EnemySpawner : MonoBehaviour
{
    public string spawnFlag;
    public GameObject enemy;
    public int count = 1;

    List<GameObject> enemies = new List<GameObject>();

    void Update()
    {
        enemies.RemoveAll(e => !e.activeInHierarchy);
        if (enemies.Count == 0 && PlayerPrefs.GetInt(spawnFlag, 0) == 1)
        {
            for (int i = 0; i < count; i++)
            {
                GameObject spawned = Instantiate(enemy);
                spawned.transform.position = transform.position;
                spawned.SetActive(true);
                enemies.Add(spawned);
            }
        }
    }

    public void DeleteAllEnemies()
    {
        foreach (GameObject spawned in enemies)
        {
            Destroy(spawned);
        }
        enemies.Clear();
    }
}
