/*
 * Returns a dead enemy to SmartPool once offset seconds, 3 by default, have passed since the state
 * was entered.
 */
using UnityEngine;

public class SMBDead : StateMachineBehaviour {
    private float timeStart;
    public float offset = 3;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        timeStart = Time.time;
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
        // The check repeats every frame until the state is left or the object is despawned.
        if (Time.time > timeStart + offset)
        {
            SmartPool.Despawn(animator.gameObject);
        }
    }
}
