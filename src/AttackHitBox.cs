using UnityEngine;

/// <summary>
/// The hit box of a blow, a zombie's attack or the hero's melee swing: switched on for the blow, it
/// damages what it touches on its layers.
/// </summary>
public class AttackHitBox : MonoBehaviour
{
    public int damage = 10;
    public LayerMask layerInteract;

    void OnTriggerEnter2D(Collider2D other)
    {
        if ((layerInteract & (1 << other.gameObject.layer)) != 0)
        {
            ITakeDamage target = other.GetComponentInParent<ITakeDamage>();
            if (target != null)
            {
                target.GetDamage(damage, transform.position);
            }
        }
    }
}
