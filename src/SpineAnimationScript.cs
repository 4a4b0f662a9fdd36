/*
 * While enabled, fires each broadcast trigger on this object's Animator without checking that the
 * controller defines it, unlike AnimationTriggerScript.
 */
using UnityEngine;

public class SpineAnimationScript : MonoBehaviour
{
	private Animator animator;
	private string triggerNameString;

	private void OnEnable(){
		EventHandler.OnTriggerAnimation += TriggerAnimation;	
		animator = GetComponent<Animator>();
	}

	private void OnDisable(){
		EventHandler.OnTriggerAnimation -= TriggerAnimation;
	}

	private void TriggerAnimation(Enums.AnimationTriggers triggerName){
		triggerNameString = triggerName.ToString();
		animator.SetTrigger(triggerNameString);
	}
}
