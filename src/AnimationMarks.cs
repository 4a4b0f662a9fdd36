/*
 * Turns points in animation clips into game-wide effects. The class holds no state: each public
 * method only sends EventHandler broadcasts, reads or clears StaticCollection flags, reads
 * PlayerPrefs, or deactivates its own GameObject. The methods fall into groups: the camera zoom
 * into the boss fight and back out to gameplay, the death sequence from an arrow hit through the
 * ad overlay and its countdown, the start of gameplay or the tutorial, particle and sound cues,
 * and entering and leaving rage mode. Inside each method, the order of the broadcasts is the order
 * in which other systems receive them.
 */
using UnityEngine;

public class AnimationMarks : MonoBehaviour
{

	//  ANIMATION ON STATECHANGE TO BOSS
	public void ZoomInEnd()
	{
		// Both touch flags are cleared before the state switches to Bossfight, so a touch still
		// held from the zoom is not read as input in the new state.
		StaticCollection._leftTouchInput = false;
		StaticCollection._rightTouchInput = false;
		EventHandler.TriggerSetGamestate(Enums.Gamestates.Bossfight);
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so the first boss fight
		// asks for dialogue 0.
		int tempSequence = PlayerPrefs.GetInt("RememberBossSequence");

		if(tempSequence == 1){
			EventHandler.TriggerDialogue(PlayerPrefs.GetInt("RememberBossSequence"));
		}else{
			EventHandler.TriggerDialogue(PlayerPrefs.GetInt("RememberBossSequence"));
		}
	}


	// ANIMATION ON STATECHANGE TO DEATH
	public void ZoomOutEnd(){
		// Touch input is switched back on before the state returns to Gameplay after the zoom out.
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Touchzone, true);
		EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameplay);
	}
			

	public void ScoreBoardActivateNinja(){
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Ninja, true);
	}

	public void ScoreBoardDisableNinja(){
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Ninja, false);
	}

	public void DeactivateNewHighscoremarker(){
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.NewHighscoreMarker, false);
	}

	public void TriggerArrowDeath(){
		// The death only happens while the ninja is airborne; on solid ground this does nothing.
		// Movement is switched off before the death animation and scream start, and the scarf
		// trail is hidden along with them.
		if(!StaticCollection._onSolidGround){
			EventHandler.TriggerAllowPlayerMovement(false);		
			EventHandler.TriggerAnimation(Enums.AnimationTriggers.ninja_death_arrows);
			EventHandler.TriggerSound(Enums.SoundIndices.death_scream);
			EventHandler.TriggerToggleScarfTrailVisibility(false);
		}
	}

	/// <summary>
	/// Physics is switched off and the highscore updated before AdOverlay is entered. The tutorial
	/// screens are hidden only when the death happened in the Tutorial state.
	/// </summary>
	public void EnableDeathOverlay(){		
		EventHandler.ToggleNinjaPhysics(false);
		EventHandler.TriggerUpdateHighscore();
		if(StaticCollection._currentGamestate == Enums.Gamestates.Tutorial){
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.LeftTutorialScreen, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RightTutorialScreen, false);
		}
		EventHandler.TriggerSetGamestate(Enums.Gamestates.AdOverlay);
	}

	public void LetAdOverlayDisappear(){
		// Both overlay buttons lose interactivity before the disappear animation starts, so
		// neither can be pressed again while the overlay leaves.
		EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.AdOverlayRestartButton, false);
		EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, false);
		EventHandler.TriggerAnimation(Enums.AnimationTriggers.ad_overlay_disappear);
	}

	public void DisableAdOverlay(){
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlay, false);
	}

	public void DecrementDeathCountdown(){
		// Plays one heartbeat per step; DeathCountdown lowers its shown number by one on the
		// matching event.
		EventHandler.TriggerSound(Enums.SoundIndices.hearbeat);
		EventHandler.TriggerDecrementDeathCountdown();
	}


	// TRIGGERS FROM CHARACTER AND OTHER TIMELINE OBJECTS  (BEGIN)
	// ANIMATION MARK EVENTS  (GAMEPLAY OVERLAY)
	public void StartGameplay(){
		// The scarf trail is shown in both cases. In the tutorial the state stays Tutorial and
		// only movement and the tutorial overlay are started; otherwise the state becomes
		// Gameplay.
		EventHandler.TriggerToggleScarfTrailVisibility(true);
		// ANIMATION MARK EVENTS  (TUTORIAL OVERLAY)
		if(StaticCollection._currentGamestate == Enums.Gamestates.Tutorial){
			EventHandler.TriggerAllowPlayerMovement(true);
			EventHandler.TriggerStartTutorialOverlay();
			
		}else{
			EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameplay);
		}

	}

	public void ParticleEffectEnded(){
		// Deactivating the object is also how ParticleSpawner's pools recognise a free object,
		// when this runs on a pooled effect.
		gameObject.SetActive(false);
	}

	public void SpawnLandParticles(){
		EventHandler.TriggerParticleSpawn(Enums.AnimationTriggers.ninja_land_particle, Enums.MovementDestinations.middle);
		EventHandler.TriggerSound(Enums.SoundIndices.land);
	}

	public void DoorCloseSound(){
			// play door sound
		EventHandler.TriggerSound(Enums.SoundIndices.door_close);
	}

	public void ActivateTutorialButtons(){
		EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.TutorialCloseButton, true);
	}

	public void DeactivateTutorialImage(){
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.TutorialImage, false);
		EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.HowToPlayButton, true);
	}

	public void PlayRageBeginCharacterLine(){
		EventHandler.TriggerSound(Enums.SoundIndices.rage_begin_character_line);
	}


	public void StartRageMode(){
		// On entering Invincible, EnemyBehaviour plays the slice sound instead of the window
		// cutscene on contact. The slice and smoke objects are reset to inactive, and the scarf
		// trail time is set to 0.5 instead of the 0.25 that EndRageMode restores.
		EventHandler.TriggerSetGamestate(Enums.Gamestates.Invincible);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Slice01, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Slice02, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke01, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke02, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke03, false);
		EventHandler.TriggerSetScarfTrailTime(0.5f);
		// The finger hints are shown only while the RageModeTutorial key is 0, which includes the
		// case where it was never saved.
		if (PlayerPrefs.GetInt("RageModeTutorial") == 0)
		{
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageModeFingerLeft, true);								
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageModeFingerRight, true);
		}
	}

	public void PlayRageEndCharacterLine(){
		EventHandler.TriggerSound(Enums.SoundIndices.rage_end_character_line);
	}

	public void EndRageMode(){	
		// Repeats StartRageMode's resets, hides both finger hints whether or not they were shown,
		// and returns the state to Gameplay.
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageCutsceneContainer, false);		
		EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameplay);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Slice01, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Slice02, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke01, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke02, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Smoke03, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageModeFingerLeft, false);							
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageModeFingerRight, false);
		EventHandler.TriggerSetScarfTrailTime(0.25f);
		
	}

	public void DisableThisGameObject(){
		// This method and StopPigWindowAnimation both only deactivate the GameObject the component
		// sits on.
		gameObject.SetActive(false);
	}

	private void StopPigWindowAnimation(){
		gameObject.SetActive(false);
	}


	// TRIGGERS FROM CHARACTER AND OTHER TIMELINE OBJECTS  (END)

	public void StopCameraShake(){
		// Sends the same stop broadcast that AnimationMarkDeathScript sends when its state is
		// entered.
		EventHandler.TriggerStopCameraShake();
	}

}
