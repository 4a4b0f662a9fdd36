/*
 * While enabled, listens for animation broadcasts and fires the matching trigger on this object's
 * Animator, skipping names the controller does not define.
 */
using UnityEngine;

public class AnimationTriggerScript : MonoBehaviour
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

	private bool AnimatorHasParameter(string triggerName)
	{
	    foreach (AnimatorControllerParameter param in animator.parameters)
	    {
    		if (param.name == triggerName)
        		return true;
    	}
    	return false;
	}

	private void TriggerAnimation(Enums.AnimationTriggers triggerName){
		triggerNameString = triggerName.ToString();
		// The check keeps Animators that lack the trigger from receiving it. Update(0) applies the
		// resulting transition in the same frame without advancing time.
		if(AnimatorHasParameter(triggerNameString)){
			animator.SetTrigger(triggerNameString);
			animator.Update(0);
		}
	}
}
