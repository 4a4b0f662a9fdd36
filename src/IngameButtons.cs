/*
 * Routes a UI button click to game actions through EventHandler; which action runs depends on
 * which inspector flag is set. ClickLogic first lowers the music volume and plays the click sound.
 * It then tests the flags in a fixed else-if order and runs only the first branch whose flag and
 * state condition both hold. Most branches check StaticCollection state (options overlay, current
 * game state, quit button visibility) so that a click at the wrong moment is ignored. Several
 * branches write PlayerPrefs counters that decide when the review alert appears.
 */
using UnityEngine;

public class IngameButtons : MonoBehaviour
{
    /// <summary>
    /// Each button is meant to have one flag set; if several are true, the first matching branch in
    /// ClickLogic wins.
    /// </summary>
    public bool isPlayButton, isPlayAgainButton, isQuitButton, isAdOverlayPlayAgainButton,
        isAdOverlayReviveButton, isAdOverlayMenuButton, isMuteButton, isGooglePlayButton, isLeaderboardButton,
        isOptionsButton, isReviewYesButton, isReviewNoButton;

    public void ClickLogic()
    {
        // These two calls run before any state check, so a click that the branches below ignore
        // still changes the music volume and plays the sound.
        EventHandler.OnTriggerSetMusicVolume(0.2f);
        EventHandler.TriggerSound(Enums.SoundIndices.button);

        // Play is ignored while the options overlay is open. The button is made non-interactable
        // at once and deactivated at the end, so repeated clicks cannot start a level twice.
        if (isPlayButton && !StaticCollection._optionsOverlayActive)
        {
            gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;

            if (StaticCollection._quitButtonOnScreen)
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.quit_button_out);

            // The Tutorial state starts the tutorial layout instead of regular level setup,
            // platform spawning and the touch zone.
            if (StaticCollection._currentGamestate == Enums.Gamestates.Tutorial)
            {
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.open_scoreboard);
                EventHandler.TriggerStartTutorial();
            }
            else
            {
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.open_scoreboard);
                EventHandler.TriggerLevelSetup();
                EventHandler.TriggerLevelStartPlatformSpawn();
                EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Touchzone, true);
            }
            gameObject.SetActive(false);
        }
        else if (isPlayAgainButton && !StaticCollection._optionsOverlayActive)
        {
            gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;

            if (StaticCollection._quitButtonOnScreen)
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.quit_button_out);

            EventHandler.TriggerAnimation(Enums.AnimationTriggers.open_scoreboard);
            EventHandler.TriggerNewGame();
        }
        else if (isQuitButton)
        {
            Application.Quit();
        }
        else if (isAdOverlayPlayAgainButton && StaticCollection._currentGamestate == Enums.Gamestates.AdOverlay)
        {
            gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;

            // RestartButtonPressed counts restarts but stops at 20. ReviewAlertStates moves from 0
            // to 1 only when the counter equals 20. Example: on the restart that takes the counter
            // from 19 to 20, the state becomes 1, and the menu button then shows the review alert.
            if (PlayerPrefs.GetInt("RestartButtonPressed") < 20)
                PlayerPrefs.SetInt("RestartButtonPressed", PlayerPrefs.GetInt("RestartButtonPressed") + 1);
            if (PlayerPrefs.GetInt("ReviewAlertStates") == 0 && PlayerPrefs.GetInt("RestartButtonPressed") == 20)
                PlayerPrefs.SetInt("ReviewAlertStates", 1);

            // Gravity comes back and the ninja, death shadow, death timer, combo meter and
            // invincibility indicator are hidden before the new game starts; slow motion is
            // switched off last.
            EventHandler.ToggleGravity(true);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Ninja, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.DeathShadow, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Deathtimer, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ComboMeter, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.InvicibilityIndicator, false);
            EventHandler.TriggerNewGame();
            EventHandler.ToggleSlowMotion(false);
        }
        else if (isAdOverlayReviveButton && StaticCollection._currentGamestate == Enums.Gamestates.AdWatched)
        {
            gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
            EventHandler.ToggleGravity(true);
            EventHandler.TriggerAnimation(Enums.AnimationTriggers.ad_overlay_disappear);
            EventHandler.TriggerReviveNinja();
        }
        else if (isAdOverlayMenuButton && StaticCollection._currentGamestate == Enums.Gamestates.AdOverlay)
        {
            // While the review alert is due (state 1), this click only shows the alert and leaves
            // the button interactable. Game over runs on a later click, after Yes or No has set
            // the state to 2.
            if (PlayerPrefs.GetInt("ReviewAlertStates") == 1)
            {
                EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ReviewAlert, true);
            }
            else
            {
                gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
                EventHandler.ToggleGravity(true);
                EventHandler.TriggerGameOver();
            }
        }
        else if (isMuteButton)
        {
            EventHandler.ToggleMute();
        }
        else if (isGooglePlayButton)
        {
            // The same button signs out when the local user is authenticated. Otherwise it resets
            // SignInDeclined to 0 and calls Init.
            if (UnityEngine.Social.localUser.authenticated)
                PlayGamesScript.Logout();
            else
            {
                PlayerPrefs.SetInt("SignInDeclined", 0);
                PlayGamesScript.Init();
            }
        }
        else if (isLeaderboardButton && !StaticCollection._optionsOverlayActive)
        {
            // An unauthenticated user gets the same sign-in path as the sign-in button instead of
            // the leaderboard.
            if (UnityEngine.Social.localUser.authenticated)
                PlayGamesScript.ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
            else
            {
                PlayerPrefs.SetInt("SignInDeclined", 0);
                PlayGamesScript.Init();
            }
        }
        else if (isOptionsButton && !StaticCollection._optionsButtonSemaphore)
        {
            StaticCollection._optionsButtonSemaphore = true;
            if (StaticCollection._optionsOverlayActive)
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.options_menu_close);
            else
                EventHandler.TriggerAnimation(Enums.AnimationTriggers.options_menu_open);
        }
        else if (isReviewYesButton)
        {
            // Both answers set the state to 2. The threshold checks here and in ScoreUpdate only
            // move the state from 0 to 1, so the alert is not scheduled again.
            PlayerPrefs.SetInt("ReviewAlertStates", 2);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.AllavelStudios.Ninjaman");
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.ReviewAlert, false);
        }
        else if (isReviewNoButton)
        {
            PlayerPrefs.SetInt("ReviewAlertStates", 2);
            EventHandler.TriggerAnimation(Enums.AnimationTriggers.close_review_alert);
        }
    }
}
