using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the clones of each prefab. Spawn reuses a despawned clone of the same prefab or makes a
/// new one; Despawn turns a clone off and keeps it. Clones belong to the scene they were made in.
/// </summary>
public class SmartPool : MonoBehaviour
{
    // Set when the mission ends; no more zombie holes open while it is true.
    public static bool gameOver;

    private Dictionary<GameObject, List<GameObject>> clones = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        SmartPool pool = SingletonManager.AddComponent<SmartPool>();
        List<GameObject> list;
        if (!pool.clones.TryGetValue(prefab, out list))
        {
            list = new List<GameObject>();
            pool.clones[prefab] = list;
        }
        list.RemoveAll(clone => clone == null);
        GameObject spawned = list.Find(clone => !clone.activeSelf);
        if (spawned == null)
        {
            spawned = Instantiate(prefab, position, rotation);
            list.Add(spawned);
        }
        else
        {
            spawned.transform.position = position;
            spawned.transform.rotation = rotation;
            spawned.SetActive(true);
        }
        return spawned;
    }

    public static void Despawn(GameObject clone)
    {
        clone.SetActive(false);
    }
}
