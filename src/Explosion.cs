using System.Collections;
using UnityEngine;

/// <summary>
/// The blast of a rocket or a helicopter bomb: it plays its sound, damages once what is within its
/// radius on its layers, and goes back to the pool after timeAlive seconds.
/// </summary>
public class Explosion : MonoBehaviour
{
    public int damage = 50;
    public float radius = 1.5f;
    public LayerMask layerInteract;
    public float timeAlive = 0.5f;

    void OnEnable()
    {
        AudioManager.Instance.PlayExplosionBomb();
        foreach (RaycastHit2D hit in Physics2D.CircleCastAll(transform.position, radius, Vector2.zero, 0f, layerInteract))
        {
            ITakeDamage target = hit.transform.GetComponentInParent<ITakeDamage>();
            if (target != null)
            {
                target.GetDamage(damage, transform.position);
            }
        }
        StartCoroutine(WaitDeactive());
    }

    IEnumerator WaitDeactive()
    {
        yield return new WaitForSeconds(timeAlive);
        SmartPool.Despawn(gameObject);
    }
}
