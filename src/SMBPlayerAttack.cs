using UnityEngine;

/// <summary>
/// Shows the weapon object and stops the character for the length of the attack state, then
/// restores both on exit.
/// </summary>
public class SMBPlayerAttack : StateMachineBehaviour
{
    public GameObject weaponObject
    {
        get;
        set;
    }

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        // weaponObject is never set here, so something must assign it before the state is first
        // entered.
        weaponObject.SetActive(true);
        animator.GetComponent<CharacterInputController>().CurrentHorizontalSpeed = 0f;
        animator.GetComponent<CharacterInputController>().CurrentVerticalSpeed = 0f;
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        weaponObject.SetActive(false);
        // Exit resets speed to the maximums rather than to whatever it was before entering, so any
        // slowdown in effect before the attack is lost.
        animator.GetComponent<CharacterInputController>().CurrentHorizontalSpeed = animator.GetComponent<CharacterInputController>().maxHorizontalSpeed;
        animator.GetComponent<CharacterInputController>().CurrentVerticalSpeed = animator.GetComponent<CharacterInputController>().maxVerticalSpeed;
    }
}
