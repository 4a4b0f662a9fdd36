/*
 * Updates the score text and the stored stats. Each score event adds a point, extends the death
 * timer by 0.1, saves a new highscore when the score beats it, and adds one coin. A reset event
 * only sets the text to "0".
 */
using UnityEngine;

public class ScoreUpdate : MonoBehaviour
{
    private void OnEnable()
    {
        EventHandler.OnUpdateScoreTriggered += UpdateScore;
        EventHandler.OnResetScoreTriggered += ResetScore;
    }

    private void OnDisable()
    {
        EventHandler.OnUpdateScoreTriggered -= UpdateScore;
        EventHandler.OnResetScoreTriggered -= ResetScore;
    }

    private void ResetScore()
    {
        GetComponent<UnityEngine.UI.Text>().text = "0";
    }

    private void UpdateScore()
    {
        EventHandler.TriggerDeathTimerIncrease(0.1f);
        StaticCollection._score++;
        GetComponent<UnityEngine.UI.Text>().text = StaticCollection._score.ToString();

        // The highscore marker shows whenever the score passes the stored best. The score grows by
        // one per event and the saved highscore follows it, so the first run to pass 200 saves
        // exactly 200 here, which makes the review alert due if it was still at state 0.
        if (PlayerPrefs.GetInt("Highscore") < StaticCollection._score)
        {
            PlayerPrefs.SetInt("Highscore", StaticCollection._score);
            EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.NewHighscoreMarker, true);

            if (PlayerPrefs.GetInt("ReviewAlertStates") == 0 && PlayerPrefs.GetInt("Highscore") == 200)
                PlayerPrefs.SetInt("ReviewAlertStates", 1);
        }

        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
    }

}
