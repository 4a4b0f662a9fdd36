/*
 * Acts as a static event bus: each game event has a delegate type, a public static field that
 * holds the multicast list of subscribers, and a method that invokes that list when it is not
 * null. Listeners attach with += and detach with -=, and senders call the matching method, so
 * neither side needs a reference to the other. Invocation is synchronous: every subscriber runs in
 * the order it was added before the method returns, and an exception from one stops the rest and
 * reaches the sender. The static fields keep every subscriber referenced until it is removed.
 */
using UnityEngine;

public static class EventHandler 
{
    /* ------------------------------------ LEVEL SETUP ------------------------------- */
    public delegate void LevelSetupDelegate();
    /// <summary>
    /// Because the field is public, any code can also assign it with =, which drops every earlier
    /// subscriber, or set it to null, which silences the event until someone subscribes again. The
    /// same holds for every event field below.
    /// </summary>
    public static LevelSetupDelegate OnLevelSetup;

    /// <summary>
    /// With no subscribers the field is null, so the check turns the call into a no-op instead of a
    /// NullReferenceException. Every Trigger, Toggle and other raising method in this class uses
    /// the same guard.
    /// </summary>
    public static void TriggerLevelSetup()
    {
        if(OnLevelSetup != null)
        {
            OnLevelSetup();
        }
    }



    /* ------------------------------------ ALLOW PLAYER MOVEMENT ------------------------------- */
    public delegate void TriggerAllowPlayerMovementDelegate(bool allowed);
    /// <summary>
    /// Carries a single bool to every subscriber. The hub stores no value, so a listener that
    /// subscribes later does not learn the last value that was sent.
    /// </summary>
    public static TriggerAllowPlayerMovementDelegate OnAllowPlayerMovement;

    public static void TriggerAllowPlayerMovement(bool allowed)
    {
        if (OnAllowPlayerMovement != null)
        {
            OnAllowPlayerMovement(allowed);
        }
    }
    /* ------------------------------------ NEW GAME ------------------------------- */

    public delegate void NewGameDelegate();
    /// <summary>
    /// Subscribers run in the order they subscribed, so if one listener depends on another having
    /// finished first, the order of the += calls decides it.
    /// </summary>
    public static NewGameDelegate OnNewGameTriggered;

    public static void TriggerNewGame()
    {
        if(OnNewGameTriggered != null)
        {
            // A handler that adds or removes subscribers during this call creates a new delegate
            // instance. The list being invoked stays unchanged, so the change takes effect on the
            // next trigger.
            OnNewGameTriggered();
        }
    }

    /* ------------------------------------ LEVEL STARTPLATFORM SPAWN ------------------------------- */
    public delegate void LevelStartPlatformSpawnDelegate();
    public static LevelStartPlatformSpawnDelegate OnLevelStartPlatformSpawn;

    public static void TriggerLevelStartPlatformSpawn()
    {
        if (OnLevelStartPlatformSpawn != null)
        {
            OnLevelStartPlatformSpawn();
        }
    }

    /* ------------------------------------ SPAWN NEXT PLATFORM ------------------------------- */
    public delegate void SpawnNextPlatformDelegate();
    /// <summary>
    /// Calls are neither queued nor deduplicated: two calls in a row invoke every subscriber twice.
    /// </summary>
    public static SpawnNextPlatformDelegate OnSpawnNextPlatform;

    public static void TriggerSpawnNextPlatform()
    {
        if(OnSpawnNextPlatform != null)
        {
            OnSpawnNextPlatform();
        }
    }
    /* ------------------------------------ ELEVATE MOVEMENT TARGETS ------------------------------- */
    public delegate void ElevateMovementTargetsDelegate();
    /// <summary>
    /// Parameterless like most events here, so subscribers must take whatever data they need from
    /// elsewhere.
    /// </summary>
    public static ElevateMovementTargetsDelegate OnElevateMovementTargets;

    public static void TriggerElevateMovementTargets()
    {
        if (OnElevateMovementTargets != null)
        {
            OnElevateMovementTargets();
        }
    }


    /* ------------------------------------ START TUTORIAL ------------------------------- */
    public delegate void StartTutorialDelegate();
    /// <summary>
    /// OnStartTutorial, OnStartTutorialOverlay and OnTriggerTutorialLogic are independent. Raising
    /// one does not raise the others, so a sender that needs several must call each method.
    /// </summary>
    public static StartTutorialDelegate OnStartTutorial;

    public static void TriggerStartTutorial()
    {
        if(OnStartTutorial != null)
        {
            OnStartTutorial();
        }
    }

    /* ------------------------------------ START TUTORIAL OVERLAY------------------------------- */
    public delegate void StartTutorialOverlayDelegate();
    public static StartTutorialOverlayDelegate OnStartTutorialOverlay;

    public static void TriggerStartTutorialOverlay()
    {
        if (OnStartTutorialOverlay != null)
        {
            OnStartTutorialOverlay();
        }
    }
    /* ------------------------------------ TUTORIAL LOGIC ------------------------------- */
    public delegate void TriggerTutorialLogicDelegate();
    public static TriggerTutorialLogicDelegate OnTriggerTutorialLogic;

    public static void TriggerTutorialLogic()
    {
        if(OnTriggerTutorialLogic != null)
        {
            OnTriggerTutorialLogic();
        }
    }
    /* ------------------------------------ START DIALOGUE ------------------------------- */
    public delegate void DialogueTriggeredDelegate(int dialogueID);
    /// <summary>
    /// The id is an int passed on unchanged. Nothing here checks that a matching dialogue exists.
    /// </summary>
    public static DialogueTriggeredDelegate OnDialogueTriggered;

    public static void TriggerDialogue(int dialogueID)
    {
        if (OnDialogueTriggered != null)
        {
            OnDialogueTriggered(dialogueID);
        }
    }
    /* ------------------------------------ BOSSFIGHT ------------------------------- */

    public delegate void BossfightTriggeredDelegate();
    public static BossfightTriggeredDelegate OnBossfightTriggered;

    public static void TriggerBossfight()
    {
        if (OnBossfightTriggered != null)
        {
            OnBossfightTriggered();
        }
    }

    /* ------------------------------------ BOSSFIGHT MOVEMENT ------------------------------- */

    public delegate void BossfightMovementTriggeredDelegate(int bossfightID, string movementDirection);
    /// <summary>
    /// movementDirection is a plain string, not Enums.MovementDestinations, so it is passed through
    /// without any check. A misspelled value reaches every subscriber as is.
    /// </summary>
    public static BossfightMovementTriggeredDelegate OnBossfightMovementTriggered;

    public static void TriggerBossfightMovement(int bossfightID, string movementDirection)
    {
        if (OnBossfightMovementTriggered != null)
        {
            OnBossfightMovementTriggered(bossfightID, movementDirection);
        }
    }

    /* ------------------------------------ BOSS DAMAGED ------------------------------- */

    public delegate void BossDamagedDelegate(float maxHealth);
    /// <summary>
    /// The float named maxHealth is forwarded exactly as given; the hub does no arithmetic on it.
    /// </summary>
    public static BossDamagedDelegate OnBossDamaged;

    public static void TriggerBossDamaged(float maxHealth)
    {
        if (OnBossDamaged != null)
        {
            OnBossDamaged(maxHealth);
        }
    }

    /* ------------------------------------ BOSS EXECUTED ------------------------------- */
    public delegate void BossExecutedDelegate();
    public static BossExecutedDelegate OnBossExecuted;

    public static void TriggerBossExecuted()
    {
        if (OnBossExecuted != null)
        {
            OnBossExecuted();
        }
    }

    /* ------------------------------------ BOSSFIGHT CLEANUP ------------------------------- */

    public delegate void BossfightCleanUpTriggeredDelegate();
    /// <summary>
    /// Cleanup is a separate event from OnBossExecuted, so raising TriggerBossExecuted does not
    /// invoke cleanup subscribers.
    /// </summary>
    public static BossfightCleanUpTriggeredDelegate OnBossfightCleanUpTriggered;

    public static void TriggerBossfightCleanUp()
    {
        if (OnBossfightCleanUpTriggered != null)
        {
            OnBossfightCleanUpTriggered();
        }
    }
    /* ------------------------------------ DEATH TIMER ------------------------------- */

    public delegate void DeathTimerIncreaseDelegate(float rateOfIncrease);
    /// <summary>
    /// rateOfIncrease is forwarded without a range check, so zero or negative values reach
    /// subscribers unchanged.
    /// </summary>
    public static DeathTimerIncreaseDelegate OnDeathTimerIncrease;

    public static void TriggerDeathTimerIncrease(float rateOfIncrease)
    {
        if (OnDeathTimerIncrease != null)
        {
            OnDeathTimerIncrease(rateOfIncrease);
        }
    }

    /* ------------------------------------ SET GAMESTATE ------------------------------- */
    public delegate void SetGamestateDelegate(Enums.Gamestates gamestateToSet);
    /// <summary>
    /// The hub keeps no current state, so it cannot tell whether the requested state equals the one
    /// already set. It raises the event either way.
    /// </summary>
    public static SetGamestateDelegate OnSetGamestate;

    public static void TriggerSetGamestate(Enums.Gamestates gamestateToSet)
    {
        if(OnSetGamestate != null)
        {
            OnSetGamestate(gamestateToSet);
        }
    }
    /* ------------------------------------ SET GAMEOBJECT ACTIVE ------------------------------- */
    public delegate void SetGameObjectActiveDelegate(Enums.GameObjectsToHandle gameObjectID, bool state);
    /// <summary>
    /// The hub does no filtering by gameObjectID, so every subscriber receives every id and must
    /// ignore the ones it does not handle. A value outside 1 to 44, produced by a cast, is
    /// forwarded too.
    /// </summary>
    public static SetGameObjectActiveDelegate OnSetGameObjectActive;

    public static void TriggerSetGameObjectActive(Enums.GameObjectsToHandle gameObjectID, bool state)
    {
        if (OnSetGameObjectActive != null)
        {
            OnSetGameObjectActive(gameObjectID, state);
        }
    }
    /* ------------------------------------ GAME OVER ------------------------------- */
    public delegate void GameOverTriggeredDelegate();
    public static GameOverTriggeredDelegate OnGameOverTriggered;

    public static void TriggerGameOver()
    {
        if (OnGameOverTriggered != null)
        {
            OnGameOverTriggered();
        }
    }

    /* ------------------------------------ CAMERA ZOOM ------------------------------- */
    public delegate void CameraZoomTriggeredDelegate(Enums.ZoomModes zoomInOut);
    /// <summary>
    /// Enums.ZoomModes starts at 1, so a default 0 passed here matches no named mode but is still
    /// forwarded.
    /// </summary>
    public static CameraZoomTriggeredDelegate OnCameraZoomTriggered;

    public static void TriggerCameraZoom(Enums.ZoomModes zoomInOut)
    {
        if (OnCameraZoomTriggered != null)
        {
            OnCameraZoomTriggered(zoomInOut);
        }
    }

    /* ------------------------------------ UPDATE HIGHSCORE ------------------------------- */
    public delegate void UpdateHighscoreTriggeredDelegate();
    /// <summary>
    /// The highscore, score and reset-score events are independent of each other, and each must be
    /// raised on its own.
    /// </summary>
    public static UpdateHighscoreTriggeredDelegate OnUpdateHighscoreTriggered;

    public static void TriggerUpdateHighscore()
    {
        if (OnUpdateHighscoreTriggered != null)
        {
            OnUpdateHighscoreTriggered();
        }
    }

    /* ------------------------------------ UPDATE SCORE ------------------------------- */
    public delegate void UpdateScoreTriggeredDelegate();
    public static UpdateScoreTriggeredDelegate OnUpdateScoreTriggered;

    public static void TriggerUpdateScore()
    {
        if (OnUpdateScoreTriggered != null)
        {
            OnUpdateScoreTriggered();
        }
    }
    /* ------------------------------------ RESET SCORE ------------------------------- */
    public delegate void ResetScoreTriggeredDelegate();
    public static ResetScoreTriggeredDelegate OnResetScoreTriggered;

    public static void TriggerResetScore()
    {
        if (OnResetScoreTriggered != null)
        {
            OnResetScoreTriggered();
        }
    }

    /* ------------------------------------ DEACTIVATE ALL PLATFORMS------------------------------- */
    public delegate void DeactivateAllPlatformsTriggeredDelegate();
    /// <summary>
    /// Platforms and bosses have separate deactivation events, so a full reset that needs both must
    /// call TriggerDeactivateAllPlatforms and TriggerDeactivateAllBosses.
    /// </summary>
    public static DeactivateAllPlatformsTriggeredDelegate OnDeactivateAllPlatforms;

    public static void TriggerDeactivateAllPlatforms()
    {
        if (OnDeactivateAllPlatforms != null)
        {
            OnDeactivateAllPlatforms();
        }
    }

    /* ------------------------------------ DEACTIVATE ALL BOSSES------------------------------- */
    public delegate void DeactivateAllBossesTriggeredDelegate();
    public static DeactivateAllBossesTriggeredDelegate OnDeactivateAllBosses;

    public static void TriggerDeactivateAllBosses()
    {
        if (OnDeactivateAllBosses != null)
        {
            OnDeactivateAllBosses();
        }
    }
    /* ------------------------------------ TRIGGER SCROLL BACKGROUND ------------------------------- */
    public delegate void ScrollBackgroundDelegate();
    public static ScrollBackgroundDelegate OnScrollBackground;

    public static void TriggerScrollBackground()
    {
        if (OnScrollBackground != null)
        {
            OnScrollBackground();
        }
    }

    /* ------------------------------------ TRIGGER ANIMATION ------------------------------- */
    public delegate void TriggerAnimationDelegate(Enums.AnimationTriggers triggerName);
    /// <summary>
    /// Trigger names are not routed, so every subscriber sees every AnimationTriggers value and
    /// picks the ones it reacts to.
    /// </summary>
    public static TriggerAnimationDelegate OnTriggerAnimation;

    public static void TriggerAnimation(Enums.AnimationTriggers triggerName)
    {
        if(OnTriggerAnimation != null)
        {
            OnTriggerAnimation(triggerName);
        }
    }

    /* ------------------------------------ TRIGGER SOUND ------------------------------- */
    public delegate void TriggerSoundDelegate(Enums.SoundIndices soundName);
    /// <summary>
    /// The SoundIndices value is forwarded unchanged. A handler that uses it as a position depends
    /// on the enum's implicit numbering from 0.
    /// </summary>
    public static TriggerSoundDelegate OnTriggerSound;

    public static void TriggerSound(Enums.SoundIndices soundName)
    {
        if(OnTriggerSound != null)
        {
            OnTriggerSound(soundName);
        }
    }

    /* ------------------------------------ SET MUSIC ------------------------------- */
    public delegate void TriggerMusicDelegate(Enums.MusicIndices musicName);
    /// <summary>
    /// Music uses its own delegate and enum, separate from OnTriggerSound, so sound listeners never
    /// receive MusicIndices values.
    /// </summary>
    public static TriggerMusicDelegate OnTriggerMusic;

    public static void TriggerMusic(Enums.MusicIndices musicName)
    {
        if(OnTriggerMusic != null)
        {
            OnTriggerMusic(musicName);
        }
    }
    /* ------------------------------------ COMBO THRESHOLD ------------------------------- */
    public delegate void TriggerComboThresholdReachedDelegate();
    public static TriggerComboThresholdReachedDelegate OnComboThresholdReached;

    public static void TriggerComboThresholdReached()
    {
        if (OnComboThresholdReached != null)
        {
            OnComboThresholdReached();
        }
    }

    /* ------------------------------------ TOGGLE SLOW MOTION ------------------------------- */
    public delegate void ToggleSlowMotionDelegate(bool OnOff);
    /// <summary>
    /// Unlike ToggleMute, this passes a bool, so the requested setting travels with the call.
    /// Sending the same value twice invokes every subscriber twice.
    /// </summary>
    public static ToggleSlowMotionDelegate OnSlowMotionToggled;

    public static void ToggleSlowMotion(bool OnOff)
    {
        if (OnSlowMotionToggled != null)
        {
            OnSlowMotionToggled(OnOff);
        }
    }
    /* ------------------------------------ DECREMENT DEATH COUNTDOWN ------------------------------- */

    public delegate void TriggerDecrementDeathCountdownDelegate();
    /// <summary>
    /// Carries no amount. Each call is a single request, so subscribers see one invocation per
    /// call.
    /// </summary>
    public static TriggerDecrementDeathCountdownDelegate OnTriggerDecrementDeathCountdown;

    public static void TriggerDecrementDeathCountdown()
    {
        if(OnTriggerDecrementDeathCountdown != null)
        {
            OnTriggerDecrementDeathCountdown();
        }
    }
    /* ------------------------------------ TOGGLE NINJA PHYSICS ------------------------------- */
    public delegate void ToggleNinjaPhysicsDelegate(bool OnOff);
    /// <summary>
    /// Ninja physics and gravity are toggled by separate events. Calling one does not invoke
    /// subscribers of the other.
    /// </summary>
    public static ToggleNinjaPhysicsDelegate OnNinjaPhysicsToggled;

    public static void ToggleNinjaPhysics(bool OnOff)
    {
        if (OnNinjaPhysicsToggled != null)
        {
            OnNinjaPhysicsToggled(OnOff);
        }
    }
    /* ------------------------------------ TOGGLE GRAVITY ------------------------------- */
    public delegate void ToggleGravityDelegate(bool OnOff);
    public static ToggleGravityDelegate OnGravityToggled;

    public static void ToggleGravity(bool OnOff)
    {
        if (OnGravityToggled != null)
        {
            OnGravityToggled(OnOff);
        }
    }
    /* ------------------------------------ TOGGLE BUTTON UIINTERACTABILITY ------------------------------- */
    public delegate void ToggleButtonInteractableDelegate(Enums.GameObjectsToHandle gameObjectID, bool ActiveInactive);
    /// <summary>
    /// Takes the same GameObjectsToHandle ids as OnSetGameObjectActive, and likewise sends every id
    /// to every subscriber without filtering.
    /// </summary>
    public static ToggleButtonInteractableDelegate OnToggleButtonInteractable;

    public static void ToggleButtonInteractable(Enums.GameObjectsToHandle gameObjectID, bool ActiveInactive)
    {
        if (OnToggleButtonInteractable != null)
        {
            OnToggleButtonInteractable(gameObjectID, ActiveInactive);
        }
    }


    /* ------------------------------------ SPAWN PARTICLE PREFABS BY TRIGGER NAME------------------------------- */
    public delegate void TriggerParticleSpawnDelegate(Enums.AnimationTriggers triggerName, Enums.MovementDestinations destination);
    /// <summary>
    /// Reuses AnimationTriggers as the particle key, paired with a MovementDestinations location.
    /// Both values are forwarded untouched.
    /// </summary>
    public static TriggerParticleSpawnDelegate OnTriggerParticleSpawn;
    public static void TriggerParticleSpawn(Enums.AnimationTriggers triggerName, Enums.MovementDestinations destination)
    {
        if (OnTriggerParticleSpawn != null)
        {
            OnTriggerParticleSpawn(triggerName, destination);
        }
    }

    /* ------------------------------------ REVIVE NINJA ------------------------------- */

    public delegate void TriggerReviveNinjaDelegate();
    /// <summary>
    /// Parameterless, so which object is revived and how is left entirely to subscribers.
    /// </summary>
    public static TriggerReviveNinjaDelegate OnTriggerReviveNinja;
    public static void TriggerReviveNinja()
    {
        if (OnTriggerReviveNinja != null)
        {
            OnTriggerReviveNinja();
        }
    }

    /* ------------------------------------ TOGGLE NINJA VISIBILITY ------------------------------- */
    public delegate void ToggleNinjaVisibilityDelegate(bool state);
    public static ToggleNinjaVisibilityDelegate OnToggleNinjaVisibility;
    public static void ToggleNinjaVisibility(bool state)
    {
        if (OnToggleNinjaVisibility != null)
        {
            OnToggleNinjaVisibility(state);
        }
    }

    /* ------------------------------------ SET MUSIC VOLUME------------------------------- */
    public delegate void TriggerSetMusicVolumeDelegate(float volume);
    /// <summary>
    /// volume is forwarded unclamped, so any float, including a negative value or one above 1,
    /// reaches subscribers.
    /// </summary>
    public static TriggerSetMusicVolumeDelegate OnTriggerSetMusicVolume;
    public static void TriggerSetMusicVolume(float volume)
    {
        if (OnTriggerSetMusicVolume != null)
        {
            OnTriggerSetMusicVolume(volume);
        }
    }

    /* ------------------------------------ START RAGE MODE OVERLAY------------------------------- */
    public delegate void TriggerStartRageModDelegate();
    /// <summary>
    /// The rage overlay start, its timer and its end are three independent events. Raising
    /// TriggerStartRageMode alone does not invoke OnStartRageModeTimer subscribers.
    /// </summary>
    public static TriggerStartRageModDelegate OnTriggerStartRageMode;
    public static void TriggerStartRageMode()
    {
        if (OnTriggerStartRageMode != null)
        {
            OnTriggerStartRageMode();
        }
    }

    /* ------------------------------------ START RAGE MODE TIMER------------------------------- */
    public delegate void StartRageModeTimerDelegate();
    public static StartRageModeTimerDelegate OnStartRageModeTimer;
    public static void StartRageModeTimer()
    {
        if (OnStartRageModeTimer != null)
        {
            OnStartRageModeTimer();
        }
    }

    /* ------------------------------------ END RAGE MODE OVERLAY------------------------------- */
    public delegate void TriggerEndRageModDelegate();
    public static TriggerEndRageModDelegate OnTriggerEndRageMode;
    public static void TriggerEndRageMode()
    {
        if (OnTriggerEndRageMode != null)
        {
            OnTriggerEndRageMode();
        }
    }

    /* ------------------------------------ SCARF TRAIL TIME------------------------------- */
    public delegate void TriggerSetScarfTrailTimeDelegate(float time);
    /// <summary>
    /// The time value is forwarded as given, with no check for zero or negative input.
    /// </summary>
    public static TriggerSetScarfTrailTimeDelegate OnTriggerSetScarfTrailTime;
    public static void TriggerSetScarfTrailTime(float time)
    {
        if (OnTriggerSetScarfTrailTime != null)
        {
            OnTriggerSetScarfTrailTime(time);
        }
    }
    /* ------------------------------------ SCARF TRAIL VISIBILITY------------------------------- */
    public delegate void TriggerToggleScarfTrailVisibilityDelegate(bool visible);
    /// <summary>
    /// Trail visibility and trail time are separate events, so changing one leaves subscribers of
    /// the other uninvoked.
    /// </summary>
    public static TriggerToggleScarfTrailVisibilityDelegate OnToggleScarfTrailVisibility;
    public static void TriggerToggleScarfTrailVisibility(bool visible)
    {
        if (OnToggleScarfTrailVisibility != null)
        {
            OnToggleScarfTrailVisibility(visible);
        }
    }

    /* ------------------------------------ TOGGLE MUTE ------------------------------- */
    public delegate void ToggleMuteDelegate();
    /// <summary>
    /// Takes no argument, so the hub does not say whether sound ends up on or off. That state
    /// exists only in subscribers.
    /// </summary>
    public static ToggleMuteDelegate OnToggleMute;
    public static void ToggleMute()
    {
        if (OnToggleMute != null)
        {
            OnToggleMute();
        }
    }

    /* ------------------------------------ TOGGLE ANIMATOR COMPONENT ------------------------------- */
    public delegate void ToggleAnimatorDelegate(Enums.GameObjectsToHandle gameObjectID, bool state);
    /// <summary>
    /// Another id-keyed event: every subscriber gets every GameObjectsToHandle value with its bool
    /// and must filter by id itself.
    /// </summary>
    public static ToggleAnimatorDelegate OnToggleAnimator;
    public static void ToggleAnimator(Enums.GameObjectsToHandle gameObjectID, bool state)
    {
        if (OnToggleAnimator != null)
        {
            OnToggleAnimator(gameObjectID, state);
        }
    }

    /* ------------------------------------ ENEMY HIT------------------------------- */
    public delegate void EnemyHitDelegate();
    /// <summary>
    /// Named without the Trigger prefix, but it follows the same null-checked synchronous invoke as
    /// every other event here.
    /// </summary>
    public static EnemyHitDelegate OnEnemyHit;
    public static void EnemyHit()
    {
        if(OnEnemyHit != null)
        {
            OnEnemyHit();
        }
    }
    /* ------------------------------------ CAMERA SHAKE ------------------------------- */
    public delegate void TriggerCameraShakeDelegate();
    /// <summary>
    /// Shake start and stop are separate events. Nothing here pairs them or counts pending starts,
    /// so several start calls followed by one stop are all simply forwarded.
    /// </summary>
    public static TriggerCameraShakeDelegate OnTriggerCameraShake;
    public static void TriggerCameraShake()
    {
        if(OnTriggerCameraShake != null)
        {
            OnTriggerCameraShake();
        }
    }

    /* ------------------------------------ CAMERA STOP SHAKE ------------------------------- */
    public delegate void TriggerStopCameraShakeDelegate();
    /// <summary>
    /// Raising this with no subscribers does nothing, the same as every other event in this class.
    /// </summary>
    public static TriggerStopCameraShakeDelegate OnTriggerStopCameraShake;
    public static void TriggerStopCameraShake()
    {
        if (OnTriggerStopCameraShake != null)
        {
            OnTriggerStopCameraShake();
        }
    }
}
