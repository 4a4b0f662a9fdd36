using UnityEngine;

/// <summary>
/// Leaving the state releases the options-button lock and flips whether the options overlay counts
/// as open.
/// </summary>
public class AnimationOptionsButton : StateMachineBehaviour {
	
	// called once when a state entry has been left
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		StaticCollection._optionsButtonSemaphore = false;	
		StaticCollection._optionsOverlayActive = !StaticCollection._optionsOverlayActive;
	}
}
