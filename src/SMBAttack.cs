/*
 * Turns on weaponObject offset seconds into an attack animation state, unless the zombie is
 * hurting, and turns it off when the state exits. weaponObject must be assigned before the state
 * is entered.
 */
using UnityEngine;

public class SMBAttack : StateMachineBehaviour {
	public float offset;
	private float timeStart;
	public GameObject weaponObject{ get; set;}
	private bool canAttack;
	public void StopAttack(){
		canAttack = false;
	}

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateEnter (animator, stateInfo, layerIndex);
		timeStart = Time.time;
	}
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateUpdate (animator, stateInfo, layerIndex);
		if (Time.time > timeStart + offset){
			if (!(animator.GetComponent<LittleZombieController>().IsHurting))
		    weaponObject.SetActive (true);
			// Setting the start to float.MaxValue keeps the test false for the rest of the state,
			// so this runs once per entry.
			timeStart = float.MaxValue;
		}
	}
	override public void OnStateExit(Animator animator,   AnimatorStateInfo stateInfo, int layerIndex){
		base.OnStateExit(animator, stateInfo, layerIndex);
		weaponObject.SetActive (false);

	canAttack = true;
	}
}
