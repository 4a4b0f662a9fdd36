// One test a job of the game, each played through the host's scene.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using State = Enums.Gamestates;

public class JobTests
{
    [Fact]
    public void PlayLaysARandomCourseAndTheNinjaAppears()
    {
        var scene = Game.Start("SkipTutorial");
        Assert.Contains("ninja: not shown", scene.Show());
        scene.Run("click PlayButton");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        Assert.True(scene.Find("Ninja").activeSelf);
        var lanes = Game.Above(scene).Select(Game.Lane).ToArray();
        Assert.Equal(5, lanes.Length);
        Assert.NotEqual("middle", lanes[0]);
        Assert.All(lanes.Skip(1).Zip(lanes), pair => Assert.NotEqual(pair.First, pair.Second));
    }

    [Fact]
    public void AMoveScoresRaisesTheTargetsScrollsAndTheLastPlatformFalls()
    {
        var scene = Game.Playing();
        var next = Game.Above(scene)[0];
        var screen = Game.Move(scene);
        Assert.Equal(1, StaticCollection._score);
        Assert.Equal(Game.Lane(next), Game.Lane(scene.Find("Ninja").transform));
        Assert.Equal(0.6f, scene.Find("MiddleMovementTarget").transform.position.y, 3);
        Assert.True(scene.Find("Background").GetComponent<MeshRenderer>().material.mainTextureOffset.y > 0);
        Assert.Matches("played: (dash|port), land", screen);
        Assert.Contains(Object.FindObjectsOfType<AnimationMarks>(), m => m.name.EndsWith("Particles(Clone)"));
        scene.Run("wait 0.5");
        Assert.False(scene.Find("StartPlatform").activeSelf);
        Assert.Equal(5, Game.Above(scene).Length);
    }

    [Fact]
    public void AWrongMoveFallsToDeathAndTheAdOverlayCountsDownWithHeartbeats()
    {
        var scene = Game.Playing();
        var screen = Game.Fall(scene);
        Assert.Contains("death_scream", screen);
        Assert.Contains("volume 0.05", screen);
        Assert.Equal(0.35f, Time.timeScale);
        screen = scene.Run("wait 3");
        Assert.Equal(State.AdOverlay, StaticCollection._currentGamestate);
        Assert.Contains("AdOverlayRestartButton, AdOverlayBackToMenuButton, AdOverlayWatchAdButton, AdOverlayDeathCountdown \"5\"", screen);
        for (int count = 4; count >= 0; count--)
        {
            screen = scene.Run("wait 2.86");
            Assert.Contains($"AdOverlayDeathCountdown \"{count}\"", screen);
            Assert.Contains("played: hearbeat", screen);
        }
    }

    [Fact]
    public void StandingTooLongCrumblesThePlatformIntoAnArrowDeath()
    {
        var scene = Game.Playing();
        var platform = Game.Above(scene)[0].gameObject;
        Game.Move(scene);
        scene.Run("wait 1");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        scene.Run("wait 1");
        Assert.Equal(0, platform.layer);
        Assert.Equal("ninja_death_arrows", Game.Clip(scene));
        scene.Run("wait 3");
        Assert.Equal(State.AdOverlay, StaticCollection._currentGamestate);
    }

    [Fact]
    public void ScoreHighscoreAndCoinsAreKeptAndARecordRunOffersTheLeaderboard()
    {
        var scene = Game.Playing();
        PlayerPrefs.SetInt("Coins", 10);
        var screen = Game.Move(scene);
        Assert.Contains("Score \"1\", HowToPlayButton", screen);
        Assert.Contains("NewHighscoreMarker", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));
        Assert.Equal(11, PlayerPrefs.GetInt("Coins"));
        Game.Fall(scene);
        Assert.Contains("AdOverlayLeaderboardButton", scene.Run("wait 3"));
    }

    [Fact]
    public void RestartFromTheOverlayStartsANewGameAtZero()
    {
        var scene = Game.Overlay();
        var screen = scene.Run("click AdOverlayRestartButton");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        Assert.Equal(0, StaticCollection._score);
        Assert.Contains("Score \"0\"", screen);
        Assert.Contains("ninja: middle lane, row 0", screen);
        Assert.DoesNotContain("AdOverlay", screen);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("RestartButtonPressed"));
        Assert.Contains("score 1", Game.Move(scene));
    }

    [Fact]
    public void WatchingAnAdRevivesTheNinjaOnTheNextPlatformOncePerRun()
    {
        var scene = Game.Playing();
        var diedOn = Game.Above(scene)[0];
        Game.Move(scene);
        var next = Game.Above(scene)[0];
        scene.Run("wait 5");
        var screen = scene.Run("click AdOverlayWatchAdButton");
        Assert.Contains("ad rewardedVideo Finished", screen);
        Assert.Contains($"ninja: {Game.Lane(next)} lane, row 2", screen);
        Assert.Equal(2, StaticCollection._score);
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        scene.Run("wait 1");
        Assert.False(diedOn.gameObject.activeSelf);
        Assert.Equal(5, Game.Above(scene).Length);
        Assert.Contains("score 3", Game.Move(scene));
        Game.Fall(scene);
        Assert.Contains("AdOverlayWatchAdButton (off)", scene.Run("wait 3"));
    }

    [Fact]
    public void TheMenuFromTheOverlayEndsTheGameAndPlayAgainStartsOne()
    {
        var scene = Game.Overlay();
        var screen = scene.Run("click AdOverlayBackToMenuButton");
        Assert.Equal(State.Gameover, StaticCollection._currentGamestate);
        Assert.Contains("ninja: not shown", screen);
        Assert.Contains("PlayAgainButton, ", screen);
        Assert.DoesNotContain("AdOverlay", screen);
        screen = scene.Run("click PlayAgainButton");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        Assert.Contains("score 0", screen);
        Assert.Contains("PlayAgainButton (off)", screen);
    }

    [Fact]
    public void MuteSilencesSoundAndMusicAndComesBack()
    {
        var scene = Game.Start();
        var sources = scene.Find("AudioManager").GetComponents<AudioSource>();
        Assert.Contains("MuteButton [Unmute]", scene.Run("click MuteButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
        Assert.All(sources, s => Assert.True(s.mute));
        Assert.Contains("MuteButton [Mute]", scene.Run("click MuteButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
        Assert.All(sources, s => Assert.False(s.mute));
    }

    [Fact]
    public void MusicAndSoundsPlayByIndexAndTheMusicVolumeFollowsTheState()
    {
        var scene = Game.Start("SkipTutorial");
        Assert.Contains("music: maintheme at volume 0.5", scene.Show());
        EventHandler.TriggerMusic(Enums.MusicIndices.menutheme);
        EventHandler.TriggerSound(Enums.SoundIndices.glass_break);
        Assert.Contains("played: menutheme, glass_break", scene.Run("wait 0.1"));
        var screen = scene.Run("click PlayButton");
        Assert.Contains("played: button, maintheme", screen);
        Assert.Contains("volume 0.2", screen);
    }

    [Fact]
    public void HowToPlayOpensAndClosesTheTutorialAndPlayLaysItsCourse()
    {
        var scene = Game.Start();
        var close = scene.Find("TutorialCloseButton").GetComponent<Button>();
        var screen = scene.Run("click HowToPlayButton");
        Assert.Equal(State.Tutorial, StaticCollection._currentGamestate);
        Assert.Contains("HowToPlayButton (off)", screen);
        Assert.Contains("TutorialImage, TutorialCloseButton", screen);
        screen = scene.Run("click TutorialCloseButton");
        Assert.False(close.interactable);
        Assert.True(scene.Find("AdOverlayRestartButton").GetComponent<Button>().interactable);
        Assert.Equal(State.Gameover, StaticCollection._currentGamestate);
        Assert.DoesNotContain("TutorialImage", screen);
        scene.Run("click HowToPlayButton");
        Assert.True(close.interactable);
        scene.Run("click PlayButton");
        Assert.Equal(State.Tutorial, StaticCollection._currentGamestate);
        Assert.Equal(new[] { "right", "middle", "left", "middle", "left", "right", "left", "right", "left" },
            Game.Above(scene).Select(Game.Lane));
    }

    [Fact]
    public void TheOptionsMenuOpensAndClosesAndBlocksPlayAndTheLeaderboardWhileOpen()
    {
        var scene = Game.Start("SkipTutorial");
        Assert.Contains("OptionsMenu", scene.Run("click OptionsButton"));
        Assert.True(StaticCollection._optionsOverlayActive);
        scene.Run("click PlayButton");
        Assert.Equal(State.Gameover, StaticCollection._currentGamestate);
        Assert.DoesNotContain("leaderboard", scene.Run("click LeaderboardButton"));
        Assert.DoesNotContain("OptionsMenu", scene.Run("click OptionsButton"));
        scene.Run("click PlayButton");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
    }

    [Fact]
    public void GooglePlaySignsInAndOutAndShowsTheLeaderboardWhenSignedIn()
    {
        var scene = Game.Start();
        Assert.Contains("stand-ins: signed in", scene.Show());
        Assert.Contains("stand-ins: leaderboard LEADERBOARD_ID_PLACEHOLDER", scene.Run("click LeaderboardButton"));
        Assert.Contains("stand-ins: signed out", scene.Run("click SignInButton"));
        Assert.Contains("stand-ins: signed in", scene.Run("click LeaderboardButton"));
        Assert.Contains("stand-ins: signed out", scene.Run("click SignInButton"));
        Assert.Contains("stand-ins: signed in", scene.Run("click SignInButton"));
    }

    [Fact]
    public void EscapeInTheMenuShowsTheQuitButtonThatQuits()
    {
        var scene = Game.Start("SkipTutorial");
        Assert.Contains("QuitButtonHolder, QuitButton", scene.Run("esc"));
        Assert.Contains("stand-ins: quit", scene.Run("click QuitButton"));
        Assert.True(scene.Quit);
    }

    [Fact]
    public void LandingOnAnEnemyKillsItWithDamageTextAndThePigWindowOnItsSide()
    {
        var scene = Game.Playing();
        for (int i = 0; i < 4; i++)
            Game.Move(scene);
        var enemy = Object.FindObjectsOfType<EnemyBehaviour>().Single();
        Assert.Equal(5, Game.Row(enemy.transform.position.y - 1));
        var side = enemy.transform.localScale.x < 0 ? "Right" : "Left";
        var screen = Game.Move(scene);
        Assert.Contains("glass_break", screen);
        Assert.Contains("PigWindowCutsceneContainer" + side, screen);
        Assert.Equal("5", enemy.es.GetComponent<Text>().text);
        scene.Run("wait 0.5");
        Assert.False(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void RageModeMakesTheNinjaInvincibleUntilItEnds()
    {
        var scene = Game.Tutorial();
        EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageCutsceneContainer, true);
        EventHandler.TriggerAnimation(Enums.AnimationTriggers.start_ragemode);
        var screen = scene.Run("wait 1.2");
        Assert.Equal(State.Invincible, StaticCollection._currentGamestate);
        Assert.Contains("ragetheme", screen);
        Assert.Contains("volume 0.1", screen);
        for (int score = 1; score <= 7; score++)
        {
            var next = Game.Above(scene)[0];
            scene.Run(score % 2 == 0 ? "left" : "right");
            Assert.Equal(Game.Lane(next), Game.Lane(scene.Find("Ninja").transform));
            Assert.Equal(score, StaticCollection._score);
        }
        scene.Run("wait 3");
        Assert.Equal(State.Invincible, StaticCollection._currentGamestate);
        EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.RageCutsceneContainer, true);
        EventHandler.TriggerAnimation(Enums.AnimationTriggers.end_ragemode);
        scene.Run("wait 1.2");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
    }

    [Fact]
    public void TheCameraFollowsTheNinjaUp()
    {
        var scene = Game.Playing();
        for (int i = 0; i < 3; i++)
            Game.Move(scene);
        scene.Run("wait 1");
        Assert.Equal(10.5f, scene.Find("Camera").transform.position.y, 1);
    }

    [Fact]
    public void TheScarfTrailShowsOnADashAndHidesOnDeath()
    {
        var scene = Game.Playing();
        var trail = scene.Find("ScarfTrailGameplay").GetComponent<TrailRenderer>();
        Assert.Contains("scarf shown", scene.Show());
        Assert.Equal(0.25f, trail.time);
        Assert.Contains("scarf hidden", Game.Fall(scene));
        Assert.Equal(0f, trail.time);
    }

    [Fact]
    public void TheBossHealthBarFallsByOneOverMaxPerHit()
    {
        var scene = Game.Start();
        EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.BossHealth, true);
        EventHandler.TriggerBossDamaged(4);
        EventHandler.TriggerBossDamaged(4);
        Assert.Equal(0.5f, scene.Find("Healthbar").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeRestoresIt()
    {
        var scene = Game.Playing();
        Game.Fall(scene);
        scene.Run("pause");
        Assert.Equal(0f, Time.timeScale);
        scene.Run("wait 5");
        Assert.Equal(State.Gameplay, StaticCollection._currentGamestate);
        scene.Run("resume");
        Assert.Equal(0.35f, Time.timeScale);
    }

    [Fact]
    public void LayerOrderSetsTheSortingOrderAndTheFlipClipCarriesItsFlags()
    {
        var scene = Game.Start();
        Assert.Equal(-10, scene.Find("Background").GetComponent<MeshRenderer>().sortingOrder);
        var clip = new SpineSkeletonFlipClip();
        clip.template.flipY = true;
        var flip = ((ScriptPlayable<SpineSkeletonFlipBehaviour>)clip.CreatePlayable(new PlayableGraph(), null)).GetBehaviour();
        Assert.True(flip.flipY);
        Assert.False(flip.flipX);
        Assert.NotSame(clip.template, flip);
    }

    [Fact]
    public void TheGameManagersSwitchesSkipTheTutorialDeleteProgressAndShowTheState()
    {
        // Progress from an earlier start is kept in a temporary file, never the player's.
        var file = Path.GetTempFileName();
        try
        {
            var scene = new Scene(1080, 1920, file, new[] { "SkipTutorial" });
            scene.Play(0.5f);
            scene.Run("click PlayButton");
            Game.Move(scene);
            PlayerPrefs.Save();
            Assert.Contains("highscore 1 | coins 1", new Scene(1080, 1920, file, new string[0]).Show());
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialSequence"));
            scene = new Scene(1080, 1920, file, new[] { "DeleteProgress", "Debugging" });
            scene.Play(0.5f);
            PlayerPrefs.Save();
            scene.Run("click PlayButton");
            Assert.Equal(State.Gameplay, scene.Find("GameManager").GetComponent<GamemanagerScript>().currentGameState);
            Assert.Contains("highscore 0 | coins 0", new Scene(1080, 1920, file, new string[0]).Show());
            Assert.Equal(0, PlayerPrefs.GetInt("TutorialSequence"));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
