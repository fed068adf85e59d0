using UnityEngine;

/// <summary>
/// The hero, Tommy or Marry. It registers itself in Scripts._tommy when it wakes, before the camera
/// and the HUD look for it. Blows lower its health; at zero it drops its arms, stops, and the
/// mission fails.
/// </summary>
public class Tommy : MonoBehaviour, ITakeDamage
{
    public bool magnetCoin;
    public HealthController healthController;

    void Awake()
    {
        Scripts._tommy = this;
        healthController = GetComponent<HealthController>();
        healthController.OnStateDamage += OnDamage;
        healthController.OnStateDead += OnDead;
    }

    public void GetDamage(int damage, Vector3 position)
    {
        healthController.CurrentHealth -= damage;
    }

    public void ReLoadHealth()
    {
        healthController.ResetHealth();
    }

    void OnDamage()
    {
        AudioManager.Instance.PlayPlayerDie(0);
    }

    void OnDead()
    {
        AudioManager.Instance.PlayPlayerDie(1);
        GetComponentInChildren<TommyArmController>().HandDead();
        GetComponent<CharacterInputController>().enabled = false;
        GetComponent<CharacterWeaponController>().enabled = false;
        GetComponent<Animator>().SetTrigger("Dead");
        MissionManager.FailMission();
    }
}
