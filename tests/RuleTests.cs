// The rules and branches the jobs rest on, related cases grouped.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using State = Enums.Gamestates;

/// <summary>
/// Each test builds a fresh scene through the Game helpers and drives it with scripted commands
/// ("click", "wait", "touch", "esc"), then checks the returned screen text, StaticCollection state
/// or PlayerPrefs.
/// </summary>
public class RuleTests
{
    // The tutorial course (right, middle, left, middle, left, right, left, right, left) walks every
    // lane pair: after `steps` good moves, `key` dashes, ports, or falls where no platform is.
    [Theory]
    [InlineData(0, "right", "dash", "right")]
    [InlineData(1, "left", "dash", "middle")]
    [InlineData(2, "left", "dash", "left")]
    [InlineData(3, "right", "dash", "middle")]
    [InlineData(5, "left", "port", "right")]
    [InlineData(6, "right", "port", "left")]
    [InlineData(0, "left", "death_scream", null)]
    [InlineData(1, "right", "death_scream", null)]
    [InlineData(3, "left", "death_scream", null)]
    [InlineData(6, "left", "death_scream", null)]
    public void EachLaneAndKeyDashesPortsOrFalls(int steps, string key, string sound, string lane)
    {
        var scene = Game.Tutorial();
        for (int i = 0; i < steps; i++)
            Game.Move(scene);
        var screen = scene.Run(key);
        Assert.Contains(sound, screen);
        // A good move scores one per platform, so the score is steps + 1; a fall leaves it at
        // steps. For example, steps 5 with "left" from the left lane ports to the right lane,
        // giving score 6 and row 6.
        Assert.Equal(lane == null ? steps : steps + 1, StaticCollection._score);
        if (lane != null)
            Assert.Contains($"ninja: {lane} lane, row {steps + 1}", screen);
        // The expected clip follows from the sound: a fall plays "ninja_death_fall", "port" maps
        // to "ninja_smoke", and "dash" maps to "ninja_dash".
        Assert.Equal(lane == null ? "ninja_death_fall" : "ninja_" + (sound == "port" ? "smoke" : sound), Game.Clip(scene));
    }

    [Fact]
    public void PlatformsNeverRepeatALaneAndEveryFifthHasAnEnemyFacingTheWayTheNinjaComes()
    {
        var scene = Game.Playing();
        var lanes = new Dictionary<int, string> { [0] = "middle" };
        var middleEnemiesFrom = new HashSet<(int, string)>();
        // The loop runs until at least two middle-lane enemies have been met from each side, so
        // both facing directions of a middle enemy get checked.
        while (middleEnemiesFrom.Count(e => e.Item2 == "left") < 2 || middleEnemiesFrom.Count(e => e.Item2 == "right") < 2)
        {
            // This bounds the loop, because the random course gives no fixed number of moves
            // before both sides have shown up.
            Assert.True(StaticCollection._score < 300);
            // Lanes are recorded as platforms come into view, so every enemy's row is known before
            // it is checked.
            foreach (var platform in Game.Above(scene))
                lanes[Game.Row(platform.transform.position.y)] = Game.Lane(platform);
            foreach (var enemy in Object.FindObjectsOfType<EnemyBehaviour>())
            {
                // An enemy stands one unit above its platform, so subtracting 1 from its y gives
                // the platform's row.
                int row = Game.Row(enemy.transform.position.y - 1);
                Assert.Equal(0, row % 5);
                Assert.Equal(lanes[row], Game.Lane(enemy));
                // On the middle lane the ninja arrives from the previous row's lane. On an edge
                // lane it can only come from the opposite side, so a left-lane enemy is approached
                // from the right.
                string from = lanes[row] == "middle" ? lanes[row - 1] : lanes[row] == "left" ? "right" : "left";
                // A negative x scale flips the enemy, and that must happen exactly when the ninja
                // comes from the left.
                Assert.Equal(from == "left", enemy.transform.localScale.x < 0);
                if (lanes[row] == "middle")
                    middleEnemiesFrom.Add((row, from));
            }
            // Moving correctly advances the course, so new platforms and enemies keep appearing.
            Game.Move(scene);
        }
        // Across all recorded rows, no platform shares its lane with the one directly before it.
        Assert.All(lanes.Keys.Where(row => row > 0), row => Assert.NotEqual(lanes[row - 1], lanes[row]));
    }

    // An enemy on every platform: the pool of three takes the first three, and none is moved on.
    [Fact]
    public void AnEnemyDueWhileThePoolIsTakenIsLeftOutAndNoneIsMoved()
    {
        var scene = Game.Start("SkipTutorial");
        // An interval of 1 makes an enemy due on every platform, which is more than the
        // three-enemy pool can serve.
        scene.Find("PlatformSpawner").GetComponent<PlattformSpawn>().enemySpawnInterval = 1;
        scene.Run("click PlayButton");
        // Only rows 1 to 3 get enemies. Later platforms find the pool empty and get none, and no
        // taken enemy is moved up to them.
        Assert.Equal(new[] { 1, 2, 3 }, Object.FindObjectsOfType<EnemyBehaviour>()
            .Select(enemy => Game.Row(enemy.transform.position.y - 1)).OrderBy(row => row));
    }

    [Theory]
    [InlineData(0, "right")]
    [InlineData(1, "middle")]
    [InlineData(2, "left")]
    public void AReviveLandsOnTheNextPlatformInEachLane(int steps, string lane)
    {
        var scene = Game.Tutorial();
        for (int i = 0; i < steps; i++)
            Game.Move(scene);
        // Falling on the tutorial course, then waiting, brings up the ad overlay. Watching the ad
        // revives the ninja on the platform one row above where it fell, whichever lane that is.
        Game.Fall(scene);
        scene.Run("wait 3");
        Assert.Contains($"ninja: {lane} lane, row {steps + 1}", scene.Run("click AdOverlayWatchAdButton"));
    }

    [Fact]
    public void TheFallAfterAWrongMoveAddsNoArrowDeath()
    {
        var scene = Game.Playing();
        Assert.Contains("played: death_scream", Game.Fall(scene));
        var screen = scene.Run("wait 3");
        Assert.Equal("ninja_death_fall", Game.Clip(scene));
        Assert.DoesNotContain("death_scream", screen);
    }

    [Fact]
    public void PlatformsCrumbleForeverInTheTutorialAndAfterARevive()
    {
        var scene = Game.Tutorial();
        Game.Move(scene);
        // Five seconds is enough for a normal platform to crumble under the ninja, yet no death
        // follows in the tutorial.
        Assert.DoesNotContain("death_scream", scene.Run("wait 5"));
        Assert.Equal(State.Tutorial, StaticCollection._currentGamestate);

        scene = Game.Overlay();
        scene.Run("click AdOverlayWatchAdButton");
        // After a revive the same wait also ends in no death, while the state is Gameplay rather
        // than Tutorial.
        Assert.DoesNotContain("death_scream", scene.Run("wait 5"));
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedAdHidesTheCountdownAndOffersTheAdAgain(ShowResult result)
    {
        var scene = Game.Overlay();
        Advertisement.result = result;
        var screen = scene.Run("click AdOverlayWatchAdButton");
        Assert.Equal(State.AdOverlay, StaticCollection._currentGamestate);
        // After a skipped or failed ad, the countdown is gone, the watch button is offered again
        // and the ninja is hidden. The state stays AdOverlay until an ad finishes.
        Assert.DoesNotContain("AdOverlayDeathCountdown", screen);
        Assert.Contains("AdOverlayWatchAdButton, ", screen);
        Assert.Contains("ninja: not shown", screen);
        Advertisement.result = ShowResult.Finished;
        scene.Run("click AdOverlayWatchAdButton");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
    }

    [Theory]
    [InlineData("Highscore", 199)]
    [InlineData("RestartButtonPressed", 19)]
    public void TheReviewAlertIsArmedAtHighscore200OrThe20thRestartAndShownByTheMenu(string key, int value)
    {
        var scene = Game.Playing();
        PlayerPrefs.SetInt(key, value);
        // The run starts at the stored highscore, so one move beats it by one. With 199 stored,
        // that move reaches 200.
        StaticCollection._score = PlayerPrefs.GetInt("Highscore");
        Game.Move(scene);
        Game.Fall(scene);
        scene.Run("wait 3");
        // For the restart counter, a stored 19 becomes 20 on this restart, and the second fall
        // reaches the overlay again.
        if (key == "RestartButtonPressed")
        {
            scene.Run("click AdOverlayRestartButton");
            Game.Fall(scene);
            scene.Run("wait 3");
        }
        // A ReviewAlertStates value of 1 means the alert is armed but not yet shown.
        Assert.Equal(1, PlayerPrefs.GetInt("ReviewAlertStates"));
        // The back-to-menu click shows the review alert instead of leaving the overlay, so the
        // state stays AdOverlay.
        Assert.Contains("ReviewAlert, ReviewYesButton, ReviewNoButton", scene.Run("click AdOverlayBackToMenuButton"));
        Assert.Equal(State.AdOverlay, StaticCollection._currentGamestate);
        scene.Run("click ReviewNoButton");
        Assert.DoesNotContain("ReviewAlert", scene.Run("wait 1"));
        // Answering "no" sets the value to 2, so the next back-to-menu click goes straight to
        // Gameover.
        Assert.Equal(2, PlayerPrefs.GetInt("ReviewAlertStates"));
        scene.Run("click AdOverlayBackToMenuButton");
        Assert.Equal(State.Gameover, StaticCollection._currentGamestate);
    }

    [Fact]
    public void ReviewYesOpensTheStorePageAndClosesTheAlert()
    {
        var scene = Game.Overlay();
        PlayerPrefs.SetInt("ReviewAlertStates", 1);
        scene.Run("click AdOverlayBackToMenuButton");
        var screen = scene.Run("click ReviewYesButton");
        Assert.Contains("opened https://play.google.com/store/apps/details?id=com.AllavelStudios.Ninjaman", screen);
        Assert.DoesNotContain("ReviewAlert", screen);
        // Answering "yes" also sets the value to 2, so the alert is not armed again.
        Assert.Equal(2, PlayerPrefs.GetInt("ReviewAlertStates"));
    }

    [Fact]
    public void ARunBelowTheHighscoreOffersNoLeaderboard()
    {
        var scene = Game.Playing();
        // The stored best of 10 is above this run's score, so no new highscore is set.
        PlayerPrefs.SetInt("Highscore", 10);
        Game.Fall(scene);
        var screen = scene.Run("wait 3");
        Assert.Equal(State.AdOverlay, StaticCollection._currentGamestate);
        Assert.DoesNotContain("AdOverlayLeaderboardButton", screen);
    }

    [Fact]
    public void OpenOptionsBlockPlayAgain()
    {
        var scene = Game.Overlay();
        scene.Run("click AdOverlayBackToMenuButton");
        scene.Run("click OptionsButton");
        // With options open, the play-again click has no effect: the button stays listed and the
        // state stays Gameover.
        Assert.Contains("PlayAgainButton, ", scene.Run("click PlayAgainButton"));
        Assert.Equal(State.Gameover, StaticCollection._currentGamestate);
    }

    [Fact]
    public void ADeclinedSignInIsNotAskedAgainUntilTheButtonIsPressed()
    {
        var scene = Game.Start();
        scene.Run("click SignInButton");
        Social.localUser.declinesSignIn = true;
        Assert.Contains("stand-ins: sign-in declined", scene.Run("click LeaderboardButton"));
        // The decline is stored in PlayerPrefs so it outlasts the scene.
        Assert.Equal(1, PlayerPrefs.GetInt("SignInDeclined"));
        var manager = scene.Find("GameManager");
        // Toggling the manager off and on reruns its enable-time setup, where a stored decline
        // must stop an automatic sign-in prompt.
        manager.SetActive(false);
        manager.SetActive(true);
        Assert.DoesNotContain("sign-in", scene.Run("wait 0.1"));
        Social.localUser.declinesSignIn = false;
        // Only an explicit press of the sign-in button tries again.
        Assert.Contains("stand-ins: signed in", scene.Run("click SignInButton"));
    }

    [Fact]
    public void TouchesMoveByScreenHalfAndNoTouchMovesNothing()
    {
        var scene = Game.Tutorial();
        // With no touch, waiting moves nothing and the score stays 0.
        scene.Run("wait 0.5");
        Assert.Equal(0, StaticCollection._score);
        // A touch on the right half moves right and one on the left half moves left, following the
        // course's first two rows.
        Assert.Contains("ninja: right lane, row 1", scene.Run("touch right"));
        Assert.Contains("ninja: middle lane, row 2", scene.Run("touch left"));
    }

    [Theory]
    [InlineData(2000, 1000, 0.359375f, 0f, 0.28125f, 1f)]
    [InlineData(1000, 3000, 0f, 0.2037f, 1f, 0.5926f)]
    public void TheCameraLetterboxesTo9By16(int width, int height, float x, float y, float w, float h)
    {
        var scene = new Scene(width, height);
        var rect = scene.Find("Camera").GetComponent<Camera>().rect;
        Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, new Near());
    }

    class Near : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => System.Math.Abs(a - b) < 0.001f;
        /// <summary>
        /// A constant hash puts every float in one bucket, leaving the 0.001 tolerance in Equals to
        /// decide equality.
        /// </summary>
        public int GetHashCode(float f) => 0;
    }

    [Fact]
    public void TheMuteChoiceIsKeptInPlayerPrefsForTheNextStart()
    {
        var scene = Game.Start();
        scene.Run("click MuteButton");
        var audio = scene.Find("AudioManager");
        audio.SetActive(false);
        // The sources are unmuted by hand while the manager is inactive. Re-enabling it must
        // restore the mute from PlayerPrefs.
        foreach (var source in audio.GetComponents<AudioSource>())
            source.mute = false;
        audio.SetActive(true);
        Assert.All(audio.GetComponents<AudioSource>(), source => Assert.True(source.mute));
    }

    [Fact]
    public void EscapeOutsideTheMenuShowsNoQuitButton()
    {
        var scene = Game.Playing();
        Assert.DoesNotContain("QuitButton,", scene.Run("esc"));
        // Escape during gameplay neither lists the quit button nor activates its object.
        Assert.False(scene.Find("QuitButton").activeSelf);
    }

    [Fact]
    public void NewGamesLayTheTutorialCourseUntilTheTutorialSequenceIsSet()
    {
        var scene = Game.Start();
        scene.Run("click PlayButton");
        Game.Fall(scene);
        scene.Run("wait 3");
        scene.Run("click AdOverlayRestartButton");
        var course = new[] { "right", "middle", "left", "middle", "left", "right", "left", "right", "left" };
        // Without TutorialSequence set, a restart lays the fixed nine-platform tutorial course.
        Assert.Equal(course, Game.Above(scene).Select(Game.Lane));
        PlayerPrefs.SetInt("TutorialSequence", 1);
        Game.Fall(scene);
        scene.Run("wait 3");
        scene.Run("click AdOverlayRestartButton");
        // Once TutorialSequence is set, a restart shows only five platforms above instead of the
        // nine-lane course.
        Assert.Equal(5, Game.Above(scene).Length);
    }
}
