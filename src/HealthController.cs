/*
 * Tracks hit points clamped to 0..MaxHealth and refills them to MaxHealth each time the component
 * is enabled. Writes to CurrentHealth raise OnStateDamage when health drops and OnStateDead when
 * it reaches zero.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{
    public int MaxHealth;

    private int currentHealth;
    public int CurrentHealth
    {
        get
        {
            return currentHealth;
        }
        set
        {
            // Once health is zero, every later write is ignored, so the death event fires once
            // until ResetHealth refills it.
            if (currentHealth == 0)
            {
                return;
            }
            if (!isProtected)
            {
                if (value < currentHealth && OnStateDamage != null)
                {
                    // Example: MaxHealth 100, health 30, value -10 clamps to 0 and raises
                    // OnStateDamage, then OnStateDead below.
                    currentHealth = Mathf.Clamp(value, 0, MaxHealth);
                    OnStateDamage();
                }
                else
                {
                    currentHealth = Mathf.Clamp(value, 0, MaxHealth);
                }
            }
            if (currentHealth == 0)
            {
                if (OnStateDead != null) OnStateDead();
            }
        }
    }
    public bool isProtected;
    public delegate void DelegateHandleDead();
    public event DelegateHandleDead OnStateDamage;
    public event DelegateHandleDead OnStateDead;

    public void ResetHealth()
    {
        currentHealth = MaxHealth;
    }

    void OnEnable()
    {
        ResetHealth();
    }
}
