using UnityEngine;

/// <summary>
/// A mission target along the street: a gas tank, a fuel tank or an arcade box. When its health is
/// gone it reports its name to the mission (an arcade box has none), leaves what it holds, such as
/// a green coin, and disappears.
/// </summary>
public class TargetObject : MonoBehaviour, ITakeDamage
{
    public string targetName;
    public GameObject dropItem;

    void Awake()
    {
        GetComponent<HealthController>().OnStateDead += OnDead;
    }

    public void GetDamage(int damage, Vector3 position)
    {
        GetComponent<HealthController>().CurrentHealth -= damage;
    }

    void OnDead()
    {
        if (targetName != "")
        {
            MissionManager.ProcessTarget(targetName);
        }
        if (dropItem != null)
        {
            SmartPool.Spawn(dropItem, transform.position, Quaternion.identity);
        }
        gameObject.SetActive(false);
    }
}
