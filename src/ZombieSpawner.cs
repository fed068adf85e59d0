using System.Collections;
using UnityEngine;

/// <summary>
/// Opens a zombie hole near the hero every few seconds until the mission is over or the hero has
/// left. In a BOSS mission the first hole to open is the boss's.
/// </summary>
public class ZombieSpawner : MonoBehaviour
{
    public GameObject holdZombie;
    public GameObject holdBoss;
    public Vector2 delay = new Vector2(2f, 4f);
    public Vector2 distance = new Vector2(3f, 7f);
    public Vector2 limitY = new Vector2(-3.5f, 0f);

    IEnumerator Start()
    {
        bool bossSpawned = MissionManager.missionData.targetName != "BOSS";
        while (!SmartPool.gameOver)
        {
            yield return new WaitForSeconds(Random.Range(delay.x, delay.y));
            if (SmartPool.gameOver || !Scripts._tommy.gameObject.activeSelf)
            {
                break;
            }
            Vector3 hero = Scripts._tommy.transform.position;
            float side = Random.Range(0, 2) == 0 ? -1 : 1;
            Vector3 position = new Vector3(hero.x + side * Random.Range(distance.x, distance.y), Random.Range(limitY.x, limitY.y), 0);
            SmartPool.Spawn(bossSpawned ? holdZombie : holdBoss, position, Quaternion.identity);
            bossSpawned = true;
        }
    }
}
