/*
 * Drives the game's state machine and run lifecycle through the global EventHandler, keeping
 * shared state in StaticCollection's static fields. SetGameState records the new state and raises
 * the events that show, hide or enable whatever that state needs; StartNewGame resets the statics
 * and raises the setup events in a fixed order; ReviveNinja resumes play after an ad by placing
 * the ninja over a detected platform. Update watches Escape during Gameover, and
 * OnApplicationPause freezes and restores time.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GamemanagerScript : MonoBehaviour 
{
	public GameObject Ninja;
	public GameObject CameraToManipulate;

	public bool SkipTutorial;
	public bool DeleteProgress;
	public bool Debugging;

	public bool quitButtonOnScreen;
	private float rememberTimeScale = 1f;

	public Enums.Gamestates currentGameState;
	public bool playerAllowedToMove;
	public bool playerOnSolidGround;
	/// <summary>
	/// Positions restored on each LevelSetup event by SetObjectsToDefaultPosition.
	/// </summary>
	private Vector3 defaultPositionNinja = new Vector3(0, -6.4f, 1);
	private Vector3 defaultPositionCamera = new Vector3(0, 0, -1);

	//Platform linecast & Target movement
	public Transform LeftMovementTarget;
	public Transform RightMovementTarget;
	public Transform MiddleMovementTarget;

	public Transform linecastAnchor;
	public Transform linecastEnd;

	/// <summary>
	/// Results of the last platform linecasts made in ReviveNinja.
	/// </summary>
	private bool isPlatformLeft;
	private bool isPlatformRight;
	private bool isPlatformMiddle;
	

	void OnEnable()
	{
		EventHandler.OnSetGamestate += SetGameState; 
		EventHandler.OnLevelSetup += SetObjectsToDefaultPosition;
		EventHandler.OnSlowMotionToggled += ToggleSlowMotion;
		EventHandler.OnNewGameTriggered += StartNewGame;
		EventHandler.OnTriggerReviveNinja += ReviveNinja;
		EventHandler.OnAllowPlayerMovement += AllowPlayerMovement;
		// Ads and Play Games setup run on every enable of this component, not only at scene load.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		PlayGamesScript.Init();
	}

	void OnDisable()
	{
		EventHandler.OnSetGamestate -= SetGameState;
		EventHandler.OnLevelSetup -= SetObjectsToDefaultPosition;
		EventHandler.OnSlowMotionToggled -= ToggleSlowMotion;
		EventHandler.OnNewGameTriggered -= StartNewGame;
		EventHandler.OnTriggerReviveNinja -= ReviveNinja;
		EventHandler.OnAllowPlayerMovement -= AllowPlayerMovement;
	}


	void Update ()
	{
		// Mirrors the shared static state into the Inspector fields for viewing; the copy is one
		// way, so editing these fields has no effect.
		if(Debugging)
		{
			currentGameState = StaticCollection._currentGamestate;
			playerAllowedToMove = StaticCollection._allowPlayerMovement;
			quitButtonOnScreen = StaticCollection._quitButtonOnScreen;
			playerOnSolidGround = StaticCollection._onSolidGround;
		}

		// The quit button animation plays once per game over: the flag blocks repeats until the
		// Gameplay state clears it.
		if(StaticCollection._currentGamestate == Enums.Gamestates.Gameover && Input.GetKeyDown(KeyCode.Escape) && !StaticCollection._quitButtonOnScreen)
		{
			StaticCollection._quitButtonOnScreen = true;
			EventHandler.TriggerAnimation(Enums.AnimationTriggers.quit_button_in);
		}
	}

	void Start()
	{
		// Runs before the tutorial skip, so with both flags set the wiped prefs still end with
		// TutorialSequence set to 1.
		if(DeleteProgress)
		{
			PlayerPrefs.DeleteAll();
		}

		if(SkipTutorial)
		{
			PlayerPrefs.SetInt("TutorialSequence", 1);
			EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameover);
		}
	}


	private void StartNewGame()
	{
		// Resets the shared static values before any setup event below is raised.
		StaticCollection.SetValues();

		// Old platforms and bosses are cleared before LevelSetup, whose handler here moves the
		// ninja and camera back to their default positions.
		EventHandler.TriggerDeactivateAllPlatforms();
		EventHandler.TriggerDeactivateAllBosses();
		EventHandler.TriggerLevelSetup();
		EventHandler.TriggerResetScore();

		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.NewHighscoreMarker, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, true);

		StaticCollection._leftTouchInput = false;	// Sometimes these get stuck as true
		StaticCollection._rightTouchInput = false;


		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install or wiped prefs start
		// the tutorial instead of the normal start platform.
		if(PlayerPrefs.GetInt("TutorialSequence") == 0)
		{
			EventHandler.TriggerStartTutorial();
		} else
		{
			EventHandler.TriggerLevelStartPlatformSpawn();
		}

		// The ninja is activated last, which through SetGameObjectActive also shows its scarf
		// trail.
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Ninja, true);
	}


	private void SetObjectsToDefaultPosition()
	{
		Ninja.transform.position = defaultPositionNinja;
		CameraToManipulate.transform.position = defaultPositionCamera;
	}


	/// <summary>
	/// Every case first writes the state to StaticCollection, then sets player movement and the
	/// objects that state needs; a value without a case changes nothing.
	/// </summary>
	private void SetGameState(Enums.Gamestates gamestateToSet)
	{
		switch (gamestateToSet)
		{
			case Enums.Gamestates.Tutorial:
			StaticCollection._currentGamestate = Enums.Gamestates.Tutorial;
			EventHandler.TriggerAllowPlayerMovement(true);
			break;

			case Enums.Gamestates.Gameplay:
			StaticCollection._currentGamestate = Enums.Gamestates.Gameplay;

			// Gameplay sets the music volume to 0.2, while Invincible lowers it to 0.1 under the
			// rage theme.
			EventHandler.TriggerMusic(Enums.MusicIndices.maintheme);
			EventHandler.TriggerSetMusicVolume(0.2f);

			EventHandler.ToggleNinjaVisibility(true);
			EventHandler.TriggerAllowPlayerMovement(true);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.DeathShadow, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Deathtimer, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.InvicibilityIndicator, false);

			// Clearing the flag lets Escape bring up the quit button again at the next game over.
			StaticCollection._quitButtonOnScreen = false;
			// Restores full gravity of 1, which ToggleNinjaPhysics lowers to 0.1 when off.
			EventHandler.ToggleNinjaPhysics(true);
			break;

			case Enums.Gamestates.Cutscene:
			StaticCollection._currentGamestate = Enums.Gamestates.Cutscene;
			EventHandler.TriggerAllowPlayerMovement(false);
			break;

			case Enums.Gamestates.Bossfight:
			StaticCollection._currentGamestate = Enums.Gamestates.Bossfight;
			EventHandler.TriggerAllowPlayerMovement(true);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, false);
			break;

			case Enums.Gamestates.Gameover:
			StaticCollection._currentGamestate = Enums.Gamestates.Gameover;
			EventHandler.TriggerAllowPlayerMovement(false);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, false);
			break;

			case Enums.Gamestates.Invincible:
			StaticCollection._currentGamestate = Enums.Gamestates.Invincible;
			EventHandler.TriggerAllowPlayerMovement(true);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageCutsceneContainer, false);
			EventHandler.StartRageModeTimer();
			EventHandler.TriggerSound(Enums.SoundIndices.ragetheme);
			EventHandler.TriggerSetMusicVolume(0.1f);
			break;

			case Enums.Gamestates.AdOverlay:
			StaticCollection._currentGamestate = Enums.Gamestates.AdOverlay;
			EventHandler.TriggerAllowPlayerMovement(false);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlay, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.DeathShadow, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, false);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayRestartButton, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayDeathCountdown, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayBackToMenuButton, true);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayReviveButton, false);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RightTutorialScreen, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.LeftTutorialScreen, false);

			// The watch-ad button stays visible but is interactable only while no ad has been
			// watched.
			if(StaticCollection._adWatchedAlready)
			{
				EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, false);
			} else
			{
				EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, true);
			}

			// The leaderboard button shows only when the score equals the stored highscore, e.g.
			// score 42 with Highscore 42; any other score, higher or lower, hides it.
			if(PlayerPrefs.GetInt("Highscore") == StaticCollection._score)
			{
				StaticCollection._optionsOverlayActive = false;
				EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayLeaderboardButton, true);
			} else
			{
				EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayLeaderboardButton, false);
			}
			break;

			case Enums.Gamestates.AdWatched:
			StaticCollection._currentGamestate = Enums.Gamestates.AdWatched;

			// The ad overlay controls are hidden before the revive is triggered, so none of them
			// stays pressable once the ad counts as watched.
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayRestartButton, false);
			EventHandler.ToggleButtonInteractable(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayDeathCountdown, false);

			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayLeaderboardButton, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayReviveButton, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayBackToMenuButton, false);
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.DeathShadow, false);

			EventHandler.TriggerReviveNinja();
			break;
		}
	}


	/// <summary>
	/// A scale of 0.35 makes one second of game time take about 2.86 seconds of real time.
	/// </summary>
	private void ToggleSlowMotion(bool on)
	{
		if(on)
		{
			Time.timeScale = 0.35f;
		} else
		{
			Time.timeScale = 1;
		}
	}


	private void ReviveNinja()
	{
		// Slow motion is turned off and the body simulated again before the ninja is reactivated
		// and repositioned.
		EventHandler.ToggleSlowMotion(false);
		Ninja.GetComponent<Rigidbody2D>().simulated = true;
		Ninja.SetActive(true);

		// Each linecast tests one layer, using the bitmask 1 << layer index; the same
		// anchor-to-end line is checked against the Left, Middle and Right layers.
		isPlatformLeft = Physics2D.Linecast(linecastAnchor.transform.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Left"));
		isPlatformMiddle = Physics2D.Linecast(linecastAnchor.transform.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Middle"));
		isPlatformRight= Physics2D.Linecast(linecastAnchor.position, linecastEnd.position, 1 << LayerMask.NameToLayer("Right"));

		EventHandler.TriggerSound(Enums.SoundIndices.revival);

		// Left takes priority over Middle, then Right; if no platform is hit, the ninja keeps its
		// current position.
		if(isPlatformLeft)
		{
			Ninja.transform.position = LeftMovementTarget.position;
		} else if (isPlatformMiddle) 
		{
			Ninja.transform.position = MiddleMovementTarget.position;
		} else if (isPlatformRight)
		{
			Ninja.transform.position = RightMovementTarget.position;
		}


		// Raising the movement targets also scrolls the Paralax background by one step.
		EventHandler.TriggerElevateMovementTargets();
		EventHandler.TriggerUpdateScore();	
	}


	private void AllowPlayerMovement(bool allowed)
	{
		// The touch zone is shown or hidden together with the movement flag.
		if(allowed)
		{
			StaticCollection._allowPlayerMovement = true;
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Touchzone, true);
		} else
		{
			StaticCollection._allowPlayerMovement = false;
			EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Touchzone, false);
		}
		Input.ResetInputAxes();	// To prevent empty inputs from being saved and executed at resurrection
		// Both touch flags are cleared whether movement is being allowed or denied.
		StaticCollection._rightTouchInput = false;
		StaticCollection._leftTouchInput = false;
	}


	void OnApplicationPause(bool pause)
	{
		if(pause)
		{
			// Time is frozen while the app is paused, and the earlier scale, e.g. 0.35 during slow
			// motion, is restored on resume instead of 1.
			rememberTimeScale = Time.timeScale;
			Time.timeScale = 0;
		} else {
			Time.timeScale = rememberTimeScale;
		}
	}
}
