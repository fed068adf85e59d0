using UnityEngine;

/// <summary>
/// Animator parameter names; each int parameter is named after its AnimaParam.
/// </summary>
public static class AnimatorParams
{
    public enum AnimaParam
    {
        AttackState,
        WeaponState
    };

    public static void SetTriggetStateTransition(Animator animator, AnimaParam param, int value)
    {
        animator.SetInteger(param.ToString(), value);
    }
}
