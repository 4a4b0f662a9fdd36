/*
 * Handles the game-over event: leaves slow motion, cleans up a running boss fight, switches to the
 * Gameover state and swaps the in-game HUD for the play-again button.
 */
using UnityEngine;


public class GameoverManager : MonoBehaviour 
{
	void OnEnable()
	{
		EventHandler.OnGameOverTriggered += GameOver;
	}

	void OnDisable()
	{
		EventHandler.OnGameOverTriggered -= GameOver;
	}


	private void GameOver()
	{
		EventHandler.ToggleSlowMotion(false);
		// Checked before the state switch below, which overwrites the Bossfight state this test
		// reads.
		if(StaticCollection._currentGamestate == Enums.Gamestates.Bossfight)
		{
			EventHandler.TriggerBossfightCleanUp();
		}
		EventHandler.TriggerSetGamestate(Enums.Gamestates.Gameover);
		EventHandler.TriggerAnimation(Enums.AnimationTriggers.close_scoreboard);

		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.PlayAgainButton, true);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Deathtimer, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, false);
		EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.InvicibilityIndicator, false);
		EventHandler.OnTriggerSetMusicVolume(0.2f);
	}
}
