/*
 * Holds the enumerations shared across the game: destinations, zoom modes, animator triggers,
 * sounds, music tracks, game states and handled scene objects. Each of these seven enums is a
 * parameter type of at least one EventHandler delegate, so senders and listeners agree on values
 * without passing strings.
 */
using UnityEngine;

public class Enums 
{
    /// <summary>
    /// No explicit values, so left is 0 and topmiddle is 6. EventHandler.TriggerParticleSpawn
    /// passes one of these as its destination argument.
    /// </summary>
    public enum MovementDestinations
    {
        left,
        middle,
        right,
        boss,
        topleft,
        topright,
        topmiddle
    }
    /// <summary>
    /// Numbered from 1, so the default value 0 of a ZoomModes variable matches no named mode.
    /// </summary>
    public enum ZoomModes
    {
        ZoomIn = 1,
        ZoomOut = 2,
        ZoomOutFast = 3
    }
    /// <summary>
    /// Values run from 1 to 25 with no gaps. The same type is also the first argument of
    /// EventHandler.TriggerParticleSpawn, not only of TriggerAnimation.
    /// </summary>
    public enum AnimationTriggers
    {
        ninja_dash = 1,
        ninja_smoke = 2,
        ninja_death_falling = 3,
        ninja_visible = 4,
        open_scoreboard = 5,
        close_scoreboard = 6,
        platform_crumble = 7,
        platform_fall = 8,
        quit_button_in = 9,
        quit_button_out = 10,
        ninja_death_arrows = 11,
        ad_overlay_appear = 12,
        ad_overlay_disappear = 13,
        platform_crumble_infinitely = 14,
        ninja_land_particle = 15,
        tutorial_image_close = 16, 
        tutorial_image_open = 17,
        tutorial_image_confirmation_screen_open = 18,
        tutorial_image_confirmation_screen_close = 19,
        start_ragemode = 20,
        end_ragemode = 21,
        boss_death = 22,
        options_menu_open = 23,
        options_menu_close = 24,
        close_review_alert = 25,
    }
    /// <summary>
    /// Implicit values start at 0, so land is 0 and glass_break is 12. Appending keeps existing
    /// numbers, but inserting an entry shifts the number of every later one.
    /// </summary>
    public enum SoundIndices
    {
        land,
        dash,
        port,
        death_scream,
        button,
        door_close,
        hearbeat,
        ragetheme,
        rage_begin_character_line,
        rage_end_character_line,
        revival,
        enemy_slice,
        glass_break
    }
    public enum MusicIndices
    {
        maintheme,
        menutheme,
    }
    /// <summary>
    /// Explicitly numbered from 1, so an unassigned Gamestates value reads as 0, which is none of
    /// these states.
    /// </summary>
    public enum Gamestates
    {
        Tutorial = 1,
        Gameplay = 2,
        Bossfight = 3,
        Cutscene = 4,
        Gameover = 5,
        Invincible = 6,
        AdOverlay = 7,
        AdWatched = 8
    }
    /// <summary>
    /// Values run from 1 to 44 without gaps. These are the ids sent by TriggerSetGameObjectActive,
    /// ToggleButtonInteractable and ToggleAnimator.
    /// </summary>
    public enum GameObjectsToHandle
    {
        Ninja = 1,
        Deathtimer = 2,
        Touchzone = 3,
        ScoreBoard = 4,
        BossHealth = 5,
        DialogueBox = 6,
        ExecuteBossButton = 7,
        LeftTutorialScreen = 8,
        RightTutorialScreen = 9,
        BossPlatform = 10,
        StartPlatform = 11,
        ComboMeter = 12,
        InvicibilityIndicator = 13,
        PlayAgainButton = 14,
        DeathtimerMask = 15,
        NewHighscoreMarker = 16,
        DeathShadow = 17,
        AdOverlay = 18,
        AdOverlayRestartButton = 19,
        AdOverlayWatchAdButton = 20,
        AdOverlayDeathCountdown = 21,
        AdOverlayReviveButton = 22,
        TutorialImage = 23,
        TutorialCloseButton = 24,
        HowToPlayButton = 25,
        TutorialInputBlocker = 26,
        RageCutsceneContainer = 27,
        Slice01 = 28,
        Slice02 = 29,
        ScarfTrailGameplay = 30,
        RageModeFingerLeft = 31,
        RageModeFingerRight = 32,
        Smoke01 = 33,
        Smoke02 = 34,
        Smoke03 = 35,
        SignInButton = 36,
        LeaderboardButton = 37,
        LeftWalljumpArrows = 38,
        RightWalljumpArrows = 39,
        AdOverlayLeaderboardButton = 40,
        AdOverlayBackToMenuButton = 41,
        PigWindowCutsceneContainerRight = 42,
        PigWindowCutsceneContainerLeft = 43,
        ReviewAlert = 44
    }
}
