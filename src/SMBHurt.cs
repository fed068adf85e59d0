/*
 * Sets IsHurting on the LittleZombieController while the animator is in the hurt state, and clears
 * it when the state exits. This needs a LittleZombieController on the same object as the Animator.
 */
using UnityEngine;

public class SMBHurt : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        animator.GetComponent<LittleZombieController>().IsHurting = true;
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        animator.GetComponent<LittleZombieController>().IsHurting = false;
    }
}
