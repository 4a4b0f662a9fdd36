using UnityEngine;

/// <summary>
/// State behaviour for the death animation. Entering the state starts slow motion and stops the
/// camera shake; leaving it turns gravity off.
/// </summary>
public class AnimationMarkDeathScript : StateMachineBehaviour {

	// called when a state enters, can be used to raise certain events
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		EventHandler.ToggleSlowMotion(true);
		EventHandler.TriggerStopCameraShake();
	}

	// called once when a state entry has been left
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		EventHandler.ToggleGravity(false);
	}
}
