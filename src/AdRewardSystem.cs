using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Drives a rewarded-ad button. The button is clickable only while the placement has an ad ready,
/// and the ad's result decides what happens next.
/// </summary>
public class AdRewardSystem : MonoBehaviour
{
    string gameId = "YOUR_GAME_ID";
    public string placementId = "rewardedVideo";

    Button m_Button;

    void Start()
    {
        // Get the Button component on this game object.
        m_Button = GetComponent<Button>();

        // Initialize an Ad Network with the game ID:
        if (Advertisement.isSupported){
            // The second argument turns on test mode.
            Advertisement.Initialize (gameId, true);
        }
    }

    void LateUpdate(){
        // Once an ad has been watched, this stops updating the button, so it keeps the state it
        // last had.
        if(m_Button && !StaticCollection._adWatchedAlready)m_Button.interactable = Advertisement.IsReady(placementId);
    }

    public void ShowAd()
    {
        // Hides the ninja and the touch input while the ad plays.
        EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Ninja, false);
        EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.Touchzone, false);

        // reduce music volume since game is paused while watching ad
        EventHandler.OnTriggerSetMusicVolume(0.2f);

        // Create Option and finally show the video:

        ShowOptions ad_options = new ShowOptions();
        ad_options.resultCallback = HandleShowResult;

        // Show the actual ad
        Advertisement.Show(placementId, ad_options);
    }


    void HandleShowResult (ShowResult result)
    {
        // Only a finished ad grants the continue. A skipped or failed ad stops the countdown and
        // shows the watch-ad button again.
        if(result == ShowResult.Finished) {
            // let the gamestate know that the player is allowed to play on 
            StaticCollection._adWatchedAlready = true;
            EventHandler.TriggerSetGamestate(Enums.Gamestates.AdWatched);

        }else if(result == ShowResult.Skipped)
        {
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayDeathCountdown, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, true);
        }
        else if(result == ShowResult.Failed)
        {
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayDeathCountdown, false);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.AdOverlayWatchAdButton, true);
        }
    }
}
