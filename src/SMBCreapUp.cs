/*
 * When the climb-up state ends, the zombie is unparented, its y-based sorting is switched to
 * per-frame updates, and it starts chasing.
 */
using UnityEngine;


public class SMBCreapUp : StateMachineBehaviour {
	
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateExit (animator, stateInfo, layerIndex);
		animator.transform.SetParent (null);
		animator.GetComponent<SortingLayerBaseOnYAxis>().Initial(animator.transform.position.y, TypeSorting.Update);
		animator.GetComponent<LittleZombieController> ().EnemyStartChase ();
	}
}
