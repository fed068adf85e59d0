/*
 * On each enable, this shows a shred effect, plays a rise sound and spawns a pooled zombie at
 * positionSpawn. The zombie is mirrored on x according to its side of the player. The spawner
 * returns itself to the pool 4 to 6 seconds later.
 */
using UnityEngine;
using System.Collections;

public class HoldSpawnZombie : MonoBehaviour
{
    private GameObject zombie;
    public GameObject zombiePrefab;

    public Transform positionSpawn;

    public GameObject fx_Shred;

    private Transform player;

    void Awake()
    {
        // Cached once, so an object with the player tag must exist at Awake or this throws.
        player = GameObject.FindGameObjectWithTag(TagManagers.PlayerTag).transform;
    }

    void OnEnable()
    {
        fx_Shred.gameObject.SetActive(true);
        AudioManager.Instance.PlayAudioZombieRise();
        zombie = SmartPool.Spawn(zombiePrefab, positionSpawn.position, Quaternion.identity);
        if (zombie.transform.position.x < player.position.x)
        {
            zombie.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            zombie.transform.localScale = new Vector3(1, 1, 1);
        }
        // Sorting is seeded from the spawner's y, not the zombie's own position.
        zombie.GetComponent<SortingLayerBaseOnYAxis>().Initial(transform.position.y, TypeSorting.Initial);
        StartCoroutine(WaitDeactive());
    }

    IEnumerator WaitDeactive()
    {
        yield return new WaitForSeconds(Random.Range(4f,6f));
        SmartPool.Despawn(gameObject);
    }
}
