/*
 * On entering its state, this sets a transition trigger through AnimatorParams. The attack state
 * gets a random variant index and other states get weaponSelectIndex.
 */
using UnityEngine;

public class SetStateSMB : StateMachineBehaviour
{
    public int weaponSelectIndex { get; set; }
    public AnimatorParams.AnimaParam animParam;
    public int numberAnimationRandom;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        if (animParam == AnimatorParams.AnimaParam.AttackState)
        {
            // Integer Random.Range excludes the upper bound, so numberAnimationRandom 3 yields 1,
            // 2 or 3.
            int randomIndex = Random.Range(1, numberAnimationRandom + 1);
            AnimatorParams.SetTriggetStateTransition(animator, animParam, randomIndex);
        }
        else
        {
            AnimatorParams.SetTriggetStateTransition(animator, animParam, weaponSelectIndex);
        }   
    }

}
