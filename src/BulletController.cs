/*
 * Moves a pooled bullet along its local left direction every frame and ends it on the first hit or
 * after a fixed lifetime. Enabling the object starts two coroutines, a lifetime timer and a
 * movement loop. Disabling stops both, so each reuse of the object begins with a fresh timer. On a
 * hit, the ITakeDamage found in the struck object's parents receives the damage and the hit point.
 * The bullet is then deactivated, and an explosion effect may be spawned from the pool.
 */
using UnityEngine;
using System.Collections;
using static UnityEngine.Physics2D;
using static UnityEngine.Time;

public class BulletController : MonoBehaviour
{
    public bool canGenExplosion;
    public GameObject prefabsFxExplosion;
    public LayerMask layerInteract;
    public int damage;
    public float speed;
    public float widthBullet;

    RaycastHit2D raycastHit;

    IEnumerator coroutineDeactive;
    IEnumerator coroutineMove;

    /// <summary>
    /// Reused for every yield of the movement loop, so no new wait object is created each frame.
    /// </summary>
    WaitForEndOfFrame waitEndFrame = new WaitForEndOfFrame();

    readonly float Const_defaultTimeALive = 1f;

    private void OnEnable()
    {
        coroutineDeactive = WaitForDeactive(this.Const_defaultTimeALive);
        StartCoroutine(coroutineDeactive);

        coroutineMove = StartMove();
        StartCoroutine(coroutineMove);
    }

    private void OnDisable()
    {
        if (coroutineDeactive != null)
        {
            StopCoroutine(coroutineDeactive);
        }

        if (coroutineMove != null)
        {
            StopCoroutine(coroutineMove);
        }
    }

    IEnumerator StartMove()
    {
        while (true)
        {
            // The cast reaches speed times frame time times widthBullet ahead. For example, 20 ×
            // 0.02 × 1.5 = 0.6 units, while the step below moves only 0.4, so a collider is found
            // before the bullet passes into it.
            raycastHit = Raycast(transform.position, -transform.right, speed * deltaTime * widthBullet, layerInteract);
            if (raycastHit)
            {
                ActionBulletHit(raycastHit.transform.GetComponentInParent<ITakeDamage>(), raycastHit.point);

                gameObject.SetActive(false);

                if (canGenExplosion == true)
                {
                    ActionExplosion();
                }

                break;
            }
            else
            {
                // Translate works in local space here, so this step follows the same direction as
                // the raycast's -transform.right.
                transform.Translate(-Vector3.right * speed * deltaTime);
                yield return waitEndFrame;
            }
        }
    }

    IEnumerator WaitForDeactive(float timeAlive)
    {
        yield return new WaitForSeconds(timeAlive);
        SmartPool.Despawn(this.gameObject);
    }

    void ActionBulletHit(ITakeDamage target, Vector3 postionGetDamage)
    {
        target.GetDamage(damage, postionGetDamage);
        SmartPool.Despawn(gameObject);
    }

    void ActionExplosion()
    {
        SmartPool.Spawn(prefabsFxExplosion, transform.position, prefabsFxExplosion.transform.rotation);
        SmartPool.Despawn(gameObject);
    }

}
