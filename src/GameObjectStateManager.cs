/*
 * Turns named scene objects on and off in answer to global events, so other scripts refer to them
 * by an enum ID instead of holding references. SetGameObjectActive maps each ID to its Inspector
 * field, and a few IDs carry side effects: the ninja also toggles its scarf trail, the ad overlay
 * starts its appear animation, and the tutorial image changes the game state. Separate handlers
 * set button interactability, the combo meter's Animator, and the ninja's renderer, gravity scale
 * and physics simulation. Handlers are attached only between OnEnable and OnDisable, so events
 * raised while this component is disabled are not applied.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameObjectStateManager : MonoBehaviour 
{
	/// <summary>
	/// Scene objects assigned in the Inspector; the handlers below reach each one through an enum
	/// ID.
	/// </summary>
	public GameObject Ninja;
	public GameObject Deathtimer;
	public GameObject DeathtimerMask;
	public GameObject Touchzone;
	public GameObject BossHealth;
	public GameObject Dialoguebox;
	public GameObject ExecuteBossButton;
	public GameObject TutorialImage;
	public GameObject LeftTutorialScreen;
	public GameObject RightTutorialScreen;
	public GameObject StartPlatform;
	public GameObject ScoreBoard;
	public GameObject ComboMeter;
	public GameObject InvincibilityIndicator;
	public GameObject PlayAgainButton;
	public GameObject NewHighscoreMarker;
	public GameObject DeathShadow;
	public GameObject AdOverlay;
	public GameObject AdOverlayRestartButton;
	public GameObject AdOverlayWatchAdButton;
	public GameObject ScarfTrailGameplay;
	public GameObject AdOverlayDeathCountdown;
	public GameObject AdOverlayReviveButton;
	public GameObject TutorialCloseButton;
	public GameObject HowToPlayButton;
	public GameObject TutorialInputBlocker;
	public GameObject RageCutsceneContainer;
	public GameObject Slice01;
	public GameObject Slice02;
	public GameObject RageModeFingerLeft;
	public GameObject RageModeFingerRight;
	public GameObject Smoke01;
	public GameObject Smoke02;
	public GameObject Smoke03;
	public GameObject SignInButton;
	public GameObject LeaderboardButton;
	public GameObject LeftWalljumpArrows;
	public GameObject RightWalljumpArrows;
	public GameObject AdOverlayLeaderboardButton;
	public GameObject AdOverlayBackToMenuButton;
	public GameObject PigWindowCutsceneContainerRight;
	public GameObject PigWindowCutsceneContainerLeft;
	public GameObject ReviewAlert;

	/// <summary>
	/// Every subscription here has a matching removal in OnDisable, so a disabled or destroyed
	/// manager is no longer called by the static events.
	/// </summary>
	void OnEnable()
	{
		EventHandler.OnSetGameObjectActive += SetGameObjectActive;
		EventHandler.OnToggleButtonInteractable += ToggleButtonStates;
        EventHandler.OnToggleNinjaVisibility += ToggleNinjaVisibility;
		EventHandler.OnNinjaPhysicsToggled += ToggleNinjaPhysics;
		EventHandler.OnToggleAnimator += ToggleAnimator;
		EventHandler.OnGravityToggled += ToggleGravitySimulation;
	}


	void OnDisable()
	{
		EventHandler.OnSetGameObjectActive -= SetGameObjectActive;
		EventHandler.OnToggleButtonInteractable -= ToggleButtonStates;
        EventHandler.OnToggleNinjaVisibility -= ToggleNinjaVisibility;
		EventHandler.OnNinjaPhysicsToggled -= ToggleNinjaPhysics;
		EventHandler.OnToggleAnimator -= ToggleAnimator;
		EventHandler.OnGravityToggled -= ToggleGravitySimulation;
	}


	/// <summary>
	/// Looks up the object for the given ID and applies the active state; an ID with no case is
	/// ignored.
	/// </summary>
	private void SetGameObjectActive(Enums.GameObjectsToHandle gameObjectID, bool state)
	{
		switch (gameObjectID)
		{
			case Enums.GameObjectsToHandle.Ninja:
			// The scarf trail visibility is raised before the ninja changes state and follows it
			// in both directions.
			if(state == false)
			{
				EventHandler.TriggerToggleScarfTrailVisibility(false);
			} else
			{
				EventHandler.TriggerToggleScarfTrailVisibility(true);
			}
			Ninja.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Deathtimer:
			Deathtimer.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Touchzone:
			Touchzone.SetActive(state);
			break;
			
			case Enums.GameObjectsToHandle.ScoreBoard:
			ScoreBoard.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.BossHealth:
			BossHealth.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.DialogueBox:
			Dialoguebox.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.ExecuteBossButton:
			ExecuteBossButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.LeftTutorialScreen:
			LeftTutorialScreen.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.RightTutorialScreen:
			RightTutorialScreen.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.StartPlatform:
			StartPlatform.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.ComboMeter:
			// Only a true state acts here; a false state leaves the meter as it is. Cycling the
			// object off and on around the fill reset runs its components' OnDisable and OnEnable,
			// so the meter restarts empty, at fill 0, each time it is shown.
			if(state)
			{
				ComboMeter.SetActive(false);
				ComboMeter.GetComponent<Image>().fillAmount = 0;
				ComboMeter.SetActive(true);
			}
			break;

			case Enums.GameObjectsToHandle.InvicibilityIndicator:
			InvincibilityIndicator.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.PlayAgainButton:
			PlayAgainButton.SetActive(state);
			// Each show also makes the button interactable again, whatever state it was left in.
			if(state)
			{
				PlayAgainButton.GetComponent<Button>().interactable = true;
			}
			break;

			case Enums.GameObjectsToHandle.BossPlatform:
			break;
			
			case Enums.GameObjectsToHandle.NewHighscoreMarker:
			NewHighscoreMarker.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.DeathShadow:
			// This field may be unassigned without error, unlike the other cases, which
			// dereference their field directly.
			if(DeathShadow != null)
			{
				DeathShadow.SetActive(state);
			}
			break;

			case Enums.GameObjectsToHandle.AdOverlay:
			AdOverlay.SetActive(state);
			// The appear animation is triggered only when the overlay is shown, and after
			// activation so the animated objects are active.
			if(state)
			{
				EventHandler.TriggerAnimation(Enums.AnimationTriggers.ad_overlay_appear);
			}
			break;

			case Enums.GameObjectsToHandle.AdOverlayReviveButton:
			AdOverlayReviveButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.AdOverlayRestartButton:
			AdOverlayRestartButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.AdOverlayWatchAdButton:
			AdOverlayWatchAdButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.AdOverlayDeathCountdown:
			AdOverlayDeathCountdown.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.TutorialCloseButton:
			break;

			case Enums.GameObjectsToHandle.TutorialImage:
			// Showing the tutorial image puts the game into the Tutorial state and hiding it into
			// Gameover; the input blocker is switched together with the image.
			if(state)
			{
				EventHandler.TriggerSetGamestate(Enums.Gamestates.Tutorial);
			} else
			{
				EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameover);
			}
			TutorialImage.SetActive(state);
			TutorialInputBlocker.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.TutorialInputBlocker:
			TutorialInputBlocker.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.RageCutsceneContainer:
			RageCutsceneContainer.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Slice01:
			Slice01.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Slice02:
			Slice02.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.ScarfTrailGameplay:
			ScarfTrailGameplay.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.RageModeFingerLeft:
			RageModeFingerLeft.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.RageModeFingerRight:
			RageModeFingerRight.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Smoke01:
			Smoke01.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Smoke02:
			Smoke02.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.Smoke03:
			Smoke03.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.HowToPlayButton:
			break;

			case Enums.GameObjectsToHandle.SignInButton:
			break;

			case Enums.GameObjectsToHandle.LeaderboardButton:
			break;

			case Enums.GameObjectsToHandle.LeftWalljumpArrows:
			LeftWalljumpArrows.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.RightWalljumpArrows:
			RightWalljumpArrows.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.AdOverlayLeaderboardButton:
			AdOverlayLeaderboardButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.AdOverlayBackToMenuButton:
			AdOverlayBackToMenuButton.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.PigWindowCutsceneContainerRight:
			PigWindowCutsceneContainerRight.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.PigWindowCutsceneContainerLeft:
			PigWindowCutsceneContainerLeft.SetActive(state);
			break;

			case Enums.GameObjectsToHandle.ReviewAlert:
			ReviewAlert.SetActive(state);
			break;
		}
	}


	/// <summary>
	/// Sets Button.interactable for the given ID without changing whether the object is active; IDs
	/// without a case are ignored.
	/// </summary>
	private void ToggleButtonStates(Enums.GameObjectsToHandle gameObjectID, bool state)
	{
		switch (gameObjectID)
		{
			case Enums.GameObjectsToHandle.AdOverlayRestartButton:
			AdOverlayRestartButton.GetComponent<Button>().interactable = state;
			break;

			case Enums.GameObjectsToHandle.AdOverlayWatchAdButton:
			AdOverlayWatchAdButton.GetComponent<Button>().interactable = state;
			// Clearing raycastTarget as well stops the disabled image from receiving pointer
			// events at all.
			AdOverlayWatchAdButton.GetComponent<Image>().raycastTarget = state;
			break;

			case Enums.GameObjectsToHandle.AdOverlayDeathCountdown:
			break;

			case Enums.GameObjectsToHandle.AdOverlayReviveButton:
			AdOverlayReviveButton.GetComponent<Button>().interactable = state;
			break;

			case Enums.GameObjectsToHandle.TutorialCloseButton:
			TutorialCloseButton.GetComponent<Button>().interactable = state;
			break;

			case Enums.GameObjectsToHandle.TutorialImage:
			break;

			case Enums.GameObjectsToHandle.HowToPlayButton:
			HowToPlayButton.GetComponent<Button>().interactable = state;
			break;

			case Enums.GameObjectsToHandle.SignInButton:
			SignInButton.GetComponent<Button>().interactable = state;
			break;

			case Enums.GameObjectsToHandle.LeaderboardButton:
			LeaderboardButton.GetComponent<Button>().interactable = state;
			break;
		}
	}


	/// <summary>
	/// Only the combo meter's Animator can be toggled; any other ID is ignored.
	/// </summary>
	private void ToggleAnimator(Enums.GameObjectsToHandle gameObjectID, bool state)
	{
		if(gameObjectID == Enums.GameObjectsToHandle.ComboMeter)
		{
			ComboMeter.GetComponent<Animator>().enabled = state;
		}
	}


	void ToggleNinjaPhysics(bool on)
	{
		// Returns quietly when no ninja is assigned, as ToggleGravitySimulation does too.
		if(Ninja == null)
		{
			return;
		}
		
		if(on)
		{
			// On gives full gravity and a 0.25 trail time for normal play; off keeps a weak 0.1
			// gravity so the ninja drifts slowly, and sets the trail time to 0.
			Ninja.GetComponent<Rigidbody2D>().gravityScale = 1;
			EventHandler.TriggerSetScarfTrailTime(0.25f);
		} else
		{
			Ninja.GetComponent<Rigidbody2D>().gravityScale = 0.1f;
			EventHandler.TriggerSetScarfTrailTime(0f);
		}
	}


	void ToggleGravitySimulation(bool on)
	{
		if(Ninja == null)
		{
			return;
		}
		
		if(on)
		{
			// Clearing Rigidbody2D.simulated takes the body out of the physics simulation
			// entirely, not only its gravity, so it neither falls nor collides.
			Ninja.GetComponent<Rigidbody2D>().simulated = true;
		} else
		{
			Ninja.GetComponent<Rigidbody2D>().simulated = false;
		}
	}


	void ToggleNinjaVisibility(bool state)
	{
		// Only the mesh renderer changes; the object stays active, so its physics and scripts keep
		// running while hidden.
		Ninja.GetComponent<MeshRenderer>().enabled = state;
	}
}
