/*
 * Holds two small components. One is an animator state behaviour that calls ActiveEffectDead with
 * its index when the dead state is entered. The other is a UI handler that raises its
 * OnHandleEventEnter and OnHandleEventExit events when a pointer enters or leaves the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SMBZombieDead : StateMachineBehaviour
{
    /// <summary>
    /// Set per state in the Animator and passed unchanged to ActiveEffectDead.
    /// </summary>
    public int index;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        animator.GetComponent<LittleZombieController>().ActiveEffectDead(index);
    }
}

public class ButtonHandleEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public HandleButon typeHanle;

    //------------------------
    public event OnButtonHandleEvent OnHandleEventEnter;
    public event OnButtonHandleEvent OnHandleEventExit;
    //------------------------
    private void Awake()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The null check skips the call when nothing has subscribed.
        if (OnHandleEventEnter != null)
        {
            OnHandleEventEnter();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (OnHandleEventExit != null)
        {
            OnHandleEventExit();
        }
    }
}
