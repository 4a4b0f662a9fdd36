// The host's part of Unity: builds in code the scene that the scripts describe, gives the animators
// their controllers, runs the frames, turns typed commands into keys, touches and clicks, and prints
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each object is made through Add and kept in objects under its name. The constructor builds the
/// whole tree under an inactive root, fills public fields by name in Wire, then turns the root on.
/// Play advances frames, Run turns a command into input and then plays, and Show reports the screen
/// and empties Engine.Records.
/// </summary>
public class Scene
{
    /// <summary>
    /// A fixed step of one thirtieth of a second: Play(0.5f) runs 15 frames and a wait of 2 seconds
    /// runs 60.
    /// </summary>
    public const float Frame = 1f / 30;
    /// <summary>
    /// Every object made by Add, keyed by name. A second object with the same name replaces the
    /// first entry, so Find, Wire and Show reach only the last one. Show needs Camera, Ninja,
    /// ScarfTrailGameplay and AudioManager to be here.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    readonly GameObject canvas;

    /// <summary>
    /// Becomes true once a played frame has recorded quit, and never turns back to false.
    /// </summary>
    public bool Quit { get; private set; }

    /// <summary>
    /// Portrait 1080 by 1920, with PlayerPrefs kept in memory only.
    /// </summary>
    public Scene(params string[] switches) : this(1080, 1920, null, switches) { }

    public Scene(int screenWidth, int screenHeight, params string[] switches) : this(screenWidth, screenHeight, null, switches) { }

    // prefsFile: where PlayerPrefs are kept from one start to the next (null: in memory only).
    public Scene(int screenWidth, int screenHeight, string prefsFile, string[] switches)
    {
        // A new scene in a new play session: the game's static state starts afresh, as on a domain reload.
        Engine.Reset();
        // This must follow Engine.Reset, which deletes all PlayerPrefs; loading before the reset
        // would lose the saved values.
        PlayerPrefs.Load(prefsFile);
        // The first Reload of a type records the values its static fields hold at that moment.
        // Every later Scene puts those values back, so a score or game state left by an earlier
        // Scene does not carry over.
        Reload(typeof(StaticCollection));
        Reload(typeof(EventHandler));
        // Set before anything reads Screen, because touch positions in Run come from Screen.width
        // and Screen.height.
        Screen.SetResolution(screenWidth, screenHeight, true);

        // The root stays inactive while the tree is built and wired, and is switched on once at
        // the end.
        var root = Add("Scene", null, active: false);
        var gamemanager = Add("GameManager", root).AddComponent<GamemanagerScript>();
        // Each switch must be the exact name of a public bool field. An unknown name makes
        // GetField return null and SetValue throw; a field of another type makes SetValue throw an
        // ArgumentException.
        foreach (var name in switches)
            typeof(GamemanagerScript).GetField(name).SetValue(gamemanager, true);
        Add("GameObjectStateManager", root, typeof(GameObjectStateManager));
        Add("GameoverManager", root, typeof(GameoverManager));
        var audio = Add("AudioManager", root).AddComponent<AudioManager>();
        // Enum.GetNames lists names in the order of their values, so the clip at index i matches
        // the member with value i when the values run 0, 1, 2 without gaps.
        audio.SoundEffects = Clips(typeof(Enums.SoundIndices));
        audio.MusicEffects = Clips(typeof(Enums.MusicIndices));

        var ninja = BuildNinja(root);
        gamemanager.CameraToManipulate = Add("Camera", root, typeof(Camera));
        gamemanager.CameraToManipulate.transform.position = new Vector3(0, 0, -1);
        var cameraScript = gamemanager.CameraToManipulate.AddComponent<CameraScript>();
        cameraScript.player = ninja.transform;
        // Same height as the ninja's starting y of -6.4.
        cameraScript.raiseCameraMinHeight = -6.4f;
        Add("Background", root, typeof(MeshRenderer), typeof(Paralax)).AddComponent<LayerOrderScript>().layerZPosition = -10;

        // Lane targets sit at x -2, 0 and 2, which Lane reads as left, middle and right. The
        // bottom row is at y -2.9 and the top row at 0.6.
        var targets = Add("MovementTargets", root, typeof(MovementTargetHandler));
        Add("LeftMovementTarget", targets, -2, -2.9f);
        Add("MiddleMovementTarget", targets, 0, -2.9f);
        Add("RightMovementTarget", targets, 2, -2.9f);
        Add("BossPlattformMovementTarget", targets, 0, -2.9f);
        Add("LeftTopMovementTarget", targets, -2, 0.6f);
        Add("MiddleTopMovementTarget", targets, 0, 0.6f);
        Add("RightTopMovementTarget", targets, 2, 0.6f);
        Add("linecastAnchor", targets, -3, -3.5f);
        Add("linecastEnd", targets, 3, -3.5f);

        // The start platform has only its fall state, which disables it after half a second; at y
        // -7 it is row 0 in Show.
        var start = Platform("StartPlatform", root, State("platform_fall", 0.5f, (0.5f, "DisablePlatform")));
        start.transform.position = new Vector3(0, -7);
        start.layer = 9;
        start.tag = "MiddlePlattform";
        start.GetComponent<SelfDestruct>().isStartingPlattform = true;
        // With no parent this platform is created inactive and serves as a template. Its infinite
        // crumble state never reaches its length, so it never exits by itself.
        var platform = Platform("platform", null,
            State("platform_crumble", 2, (1.9f, "RemoveLayerMask"), (2, "TriggerArrowDeath")),
            State("platform_crumble_infinitely", float.PositiveInfinity),
            State("platform_fall", 0.5f, (0.5f, "DisablePlatform")));
        for (int i = 1; i <= 3; i++)
            Add("ArrowPreset0" + i, platform, active: false).tag = "ArrowPreset0" + i;
        BuildEnemy();
        var spawner = Add("PlatformSpawner", root).AddComponent<PlattformSpawn>();
        spawner.pooledAmount = 12;
        spawner.platformsSeen = 5;
        spawner.enemySpawnInterval = 5;
        // For each lane there is a spawner at y -3.5 and an enemy positioner one unit higher. Show
        // uses the same one-unit offset to place an enemy on a platform.
        foreach (var (lane, x) in new[] { ("Left", -2f), ("Middle", 0f), ("Right", 2f) })
        {
            Add(lane + "Spawner", spawner.gameObject, x, -3.5f);
            Add(lane + "EnemyPositioner", spawner.gameObject, x, -2.5f);
        }
        // Inactive templates whose entry state plays each time one is activated and sends
        // ParticleEffectEnded after half a second. Because particles is the entry state, it is not
        // a trigger.
        foreach (var name in new[] { "LandingParticles", "DashParticles", "TeleportParticles", "WooshParticles", "BackwardsWooshParticles" })
            Animated(Add(name, null, active: false), "particles", State("particles", 0.5f, (0.5f, "ParticleEffectEnded")));
        Add("ParticleSpawner", root).AddComponent<ParticleSpawner>().pooledAmount = 5;

        canvas = Ui("Canvas", root);
        BuildCanvas();

        // Runs after every object exists, so any name can be matched, and before the root turns
        // active.
        Wire();
        root.SetActive(true);
    }

    /// <summary>
    /// The ninja starts inactive. When it is activated, ninja_visible plays and sends StartGameplay
    /// after 0.2 s.
    /// </summary>
    GameObject BuildNinja(GameObject root)
    {
        var ninja = Add("Ninja", root, 0, -6.4f, false, typeof(MeshRenderer), typeof(Rigidbody2D));
        ninja.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1);
        Animated(ninja, "ninja_visible",
            State("ninja_visible", 0.3f, (0.2f, "StartGameplay")),
            State("ninja_dash", 0.3f, (0.1f, "SpawnLandParticles")),
            State("ninja_smoke", 0.3f, (0.1f, "SpawnLandParticles")),
            Death("ninja_death_falling", "ninja_death_fall"),
            Death("ninja_death_arrows", "ninja_death_arrows"));
        ninja.AddComponent<SpineAnimationScript>();
        ninja.AddComponent<PlayerControls>();
        Add("linecastGround", ninja, 0, -1);
        var scarf = Add("ScarfTrailGameplay", ninja, typeof(TrailRenderer));
        // Show reads this material's colour alpha to tell whether the scarf is shown.
        scarf.AddComponent<ScarfTrailScript>().scarfMaterial = new Material();
        return ninja;
    }

    void BuildEnemy()
    {
        // An inactive template with no parent. Add passes RectTransform to the GameObject
        // constructor instead of adding it afterwards.
        var enemy = Add("Enemy", null, 0, 0, false, typeof(RectTransform));
        enemy.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.6f);
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        Animated(enemy, null, State("boss_death", 0.5f, (0.5f, "DisableThisGameObject")));
        var damage = Add("DamageScore", enemy, 0, 0.5f, true, typeof(RectTransform), typeof(Text));
        Animated(damage, null, State("show_damage", 1));
        // Set directly here; Wire leaves fields that are already non-null alone.
        enemy.AddComponent<EnemyBehaviour>().es = damage.AddComponent<EnemyDamageScore>();
    }

    void BuildCanvas()
    {
        Ui("Score", canvas, true, typeof(Text), typeof(ScoreUpdate)).GetComponent<Text>().text = "0";
        IngameButton("PlayButton", canvas, "isPlayButton");
        IngameButton("PlayAgainButton", canvas, "isPlayAgainButton", false);
        TutorialButton("HowToPlayButton", canvas, "isHowToPlayButton");
        var options = IngameButton("OptionsButton", canvas, "isOptionsButton");
        // The options menu is shown or hidden only by the curves of the two options states, which
        // run as each state is entered.
        var optionsMenu = Ui("OptionsMenu", options, false);
        var open = State("options_menu_open", 0.3f, () => optionsMenu.SetActive(true));
        var close = State("options_menu_close", 0.3f, () => optionsMenu.SetActive(false));
        // Both states share one array with one AnimationOptionsButton, so that single instance
        // sees every enter and exit of both states.
        open.behaviours = close.behaviours = new StateMachineBehaviour[] { new AnimationOptionsButton() };
        Triggered(options, open, close);
        var mute = IngameButton("MuteButton", canvas, "isMuteButton").AddComponent<MuteButtonAppearance>();
        mute.MuteGraphic = new Sprite { name = "Mute" };
        mute.UnmuteGraphic = new Sprite { name = "Unmute" };
        IngameButton("SignInButton", canvas, "isGooglePlayButton");
        IngameButton("LeaderboardButton", canvas, "isLeaderboardButton");
        var quitHolder = Ui("QuitButtonHolder", canvas);
        var quit = IngameButton("QuitButton", quitHolder, "isQuitButton", false);
        Triggered(quitHolder,
            State("quit_button_in", 0.3f, () => quit.SetActive(true)),
            State("quit_button_out", 0.3f, () => quit.SetActive(false)));
        Triggered(Ui("ScoreBoard", canvas),
            State("open_scoreboard", 0.2f, (0.2f, "ScoreBoardActivateNinja")),
            State("close_scoreboard", 0.3f, (0.3f, "ScoreBoardDisableNinja"), (0.3f, "DeactivateNewHighscoremarker"), (0.3f, "DisableAdOverlay")));
        // Bare inactive UI objects. They exist so that Wire can hand them to scripts by name and
        // so that Show lists them once they are activated.
        foreach (var name in new[] { "NewHighscoreMarker", "Deathtimer", "DeathtimerMask", "Dialoguebox", "ExecuteBossButton",
            "LeftTutorialScreen", "RightTutorialScreen", "InvincibilityIndicator", "DeathShadow", "TutorialInputBlocker",
            "Slice01", "Slice02", "RageModeFingerLeft", "RageModeFingerRight", "Smoke01", "Smoke02", "Smoke03",
            "LeftWalljumpArrows", "RightWalljumpArrows" })
            Ui(name, canvas, false);
        Ui("Touchzone", canvas, false, typeof(TouchControls));
        Ui("ComboMeter", canvas, false, typeof(Image), typeof(Animator));
        // Healthbar is active itself, but Visible skips it while its parent BossHealth is
        // inactive.
        Ui("Healthbar", Ui("BossHealth", canvas, false, typeof(Bosshealth)), true, typeof(Image));

        var overlay = Ui("AdOverlay", canvas, false);
        var restart = IngameButton("AdOverlayRestartButton", overlay, "isAdOverlayPlayAgainButton");
        var menu = IngameButton("AdOverlayBackToMenuButton", overlay, "isAdOverlayMenuButton");
        // On entry both overlay buttons become interactable. DecrementDeathCountdown is then sent
        // once a second from 1 s to 5 s, five times in all.
        Triggered(overlay,
            State("ad_overlay_appear", 5.5f, () => restart.GetComponent<Button>().interactable = menu.GetComponent<Button>().interactable = true,
                (1, "DecrementDeathCountdown"), (2, "DecrementDeathCountdown"), (3, "DecrementDeathCountdown"), (4, "DecrementDeathCountdown"), (5, "DecrementDeathCountdown")),
            State("ad_overlay_disappear", 0.3f, (0.3f, "DisableAdOverlay")));
        // The restart button gets a second listener next to ClickLogic, which starts the overlay's
        // disappear state.
        restart.GetComponent<Button>().onClick.AddListener(overlay.GetComponent<AnimationMarks>().LetAdOverlayDisappear);
        var watchAd = Ui("AdOverlayWatchAdButton", overlay, true, typeof(Button), typeof(Image));
        watchAd.GetComponent<Button>().onClick.AddListener(watchAd.AddComponent<AdRewardSystem>().ShowAd);
        Ui("AdOverlayDeathCountdown", overlay, true, typeof(Text), typeof(DeathCountdown));
        IngameButton("AdOverlayReviveButton", overlay, "isAdOverlayReviveButton", false);
        IngameButton("AdOverlayLeaderboardButton", overlay, "isLeaderboardButton");

        var tutorial = Ui("TutorialImage", canvas, false);
        Triggered(tutorial,
            State("tutorial_image_open", 0.3f, (0.3f, "ActivateTutorialButtons")),
            State("tutorial_image_close", 0.3f, (0.3f, "DeactivateTutorialImage")));
        // Setting the entry after Triggered makes tutorial_image_open play each time TutorialImage
        // is activated. It also drops that state from the trigger parameters, so only
        // tutorial_image_close can be triggered.
        tutorial.GetComponent<Animator>().runtimeAnimatorController.entry = "tutorial_image_open";
        TutorialButton("TutorialCloseButton", tutorial, "isCloseButton");

        Triggered(Ui("RageCutsceneContainer", canvas, false),
            State("start_ragemode", 1, (0.1f, "PlayRageBeginCharacterLine"), (1, "StartRageMode")),
            State("end_ragemode", 1, (0.1f, "PlayRageEndCharacterLine"), (1, "EndRageMode")));
        foreach (var side in new[] { "Right", "Left" })
            Animated(Ui("PigWindowCutsceneContainer" + side, canvas, false), "pig_window", State("pig_window", 1, (1, "StopPigWindowAnimation")));
        var review = Ui("ReviewAlert", canvas, false);
        Triggered(review, State("close_review_alert", 0.3f, (0.3f, "DisableThisGameObject")));
        IngameButton("ReviewYesButton", review, "isReviewYesButton");
        IngameButton("ReviewNoButton", review, "isReviewNoButton");
    }

    // Public references are wired by matching field names to object names, as the scene file would.
    void Wire()
    {
        // Each public instance field that is still null and shares its name with an object gets
        // that object, or for a non-GameObject field the object's first component of the field's
        // type. When none fits, the field stays null. Value-type fields are never null, so they
        // are left untouched.
        foreach (var script in objects.Values.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            foreach (var field in script.GetType().GetFields())
                if (field.GetValue(script) == null && objects.TryGetValue(field.Name, out var target))
                    field.SetValue(script, field.FieldType == typeof(GameObject)
                        ? target
                        : target.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType));
    }

    GameObject Add(string name, GameObject parent, float x = 0, float y = 0, bool active = true, params Type[] components)
    {
        // RectTransform goes to the constructor; every other type is added after the active state
        // has been set.
        var go = new GameObject(name, components.Where(t => t == typeof(RectTransform)).ToArray());
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        foreach (var type in components.Where(t => t != typeof(RectTransform)))
            go.AddComponent(type);
        return objects[name] = go;
    }

    GameObject Add(string name, GameObject parent, params Type[] components) => Add(name, parent, 0, 0, true, components);

    /// <summary>
    /// Every UI object gets a RectTransform, even when no other type is given.
    /// </summary>
    GameObject Ui(string name, GameObject parent, bool active = true, params Type[] components) =>
        Add(name, parent, 0, 0, active, components.Prepend(typeof(RectTransform)).ToArray());

    /// <summary>
    /// flag must name a public bool field of IngameButtons, which is set to true; a click then
    /// calls ClickLogic. An unknown flag makes GetField return null and SetValue throw.
    /// </summary>
    GameObject IngameButton(string name, GameObject parent, string flag, bool active = true)
    {
        var button = Ui(name, parent, active, typeof(Button), typeof(Image));
        var script = button.AddComponent<IngameButtons>();
        typeof(IngameButtons).GetField(flag).SetValue(script, true);
        button.GetComponent<Button>().onClick.AddListener(script.ClickLogic);
        return button;
    }

    void TutorialButton(string name, GameObject parent, string flag)
    {
        var button = Ui(name, parent, true, typeof(Button), typeof(Image));
        var script = button.AddComponent<TutorialButton>();
        typeof(TutorialButton).GetField(flag).SetValue(script, true);
        button.GetComponent<Button>().onClick.AddListener(script.ClickLogic);
    }

    GameObject Platform(string name, GameObject parent, params AnimatorState[] states)
    {
        // Active only under a parent; a platform with no parent is an inactive template.
        var platform = Add(name, parent, 0, 0, parent != null);
        platform.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.4f);
        platform.GetComponent<BoxCollider2D>().isTrigger = true;
        Animated(platform, null, states);
        platform.AddComponent<SelfDestruct>().isPlattform = true;
        return platform;
    }

    /// <summary>
    /// A null entry means nothing plays on activation. AnimationMarks is added because the Animator
    /// sends each event's function name to its own object and throws when nothing there takes it.
    /// </summary>
    static void Animated(GameObject go, string entry, params AnimatorState[] states)
    {
        go.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { entry = entry, states = states };
        go.AddComponent<AnimationMarks>();
    }

    /// <summary>
    /// With no entry state, every state here is a trigger parameter that SetTrigger accepts.
    /// </summary>
    static void Triggered(GameObject go, params AnimatorState[] states)
    {
        Animated(go, null, states);
        go.AddComponent<AnimationTriggerScript>();
    }

    /// <summary>
    /// Event times are seconds from the state's start and must ascend. The Animator fires events in
    /// array order and stops at the first one later than the elapsed time.
    /// </summary>
    static AnimatorState State(string name, float length, params (float, string)[] events) =>
        new AnimatorState { name = name, length = length, events = events };

    static AnimatorState State(string name, float length, Action curves, params (float, string)[] events) =>
        new AnimatorState { name = name, length = length, curves = curves, events = events };

    /// <summary>
    /// The clip name differs from the state name, so GetCurrentAnimatorClipInfo reports the clip.
    /// EnableDeathOverlay is sent after one second.
    /// </summary>
    static AnimatorState Death(string name, string clip) => new AnimatorState
    {
        name = name,
        clip = clip,
        length = 1,
        events = new[] { (1f, "EnableDeathOverlay") },
        behaviours = new StateMachineBehaviour[] { new AnimationMarkDeathScript() }
    };

    static AudioClip[] Clips(Type indices) => Enum.GetNames(indices).Select(n => new AudioClip { name = n }).ToArray();

    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    static void Reload(Type type)
    {
        // Static, so firstValues lasts for the whole process and serves every Scene. A
        // reference-type field gets back the same object it held at the first Reload.
        foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!firstValues.ContainsKey(field))
                firstValues[field] = field.GetValue(null);
            field.SetValue(null, firstValues[field]);
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for a name that Add never registered.
    /// </summary>
    public GameObject Find(string name) => objects[name];

    public void Play(float seconds)
    {
        // Starting half a frame in rounds the frame count to the nearest whole. For 0.5 s, t runs
        // 1/60, 3/60 … 29/60, which is 15 frames; 0 s runs none.
        for (float t = Frame / 2; t < seconds; t += Frame)
            Engine.Step(Frame);
        // Checked before Show clears Engine.Records, so the quit record is still present.
        Quit |= Engine.Records.Contains("quit");
    }

    // One command a line; after it the frames run for half a second (or the seconds waited).
    public string Run(string command)
    {
        // Words past the second are ignored, and argument is null when there is no second word.
        var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string argument = words.ElementAtOrDefault(1);
        float seconds = 0.5f;
        string note = "";
        // An empty line gives null and falls to default, like an unknown word. Both return the
        // help text without running frames.
        switch (words.FirstOrDefault())
        {
            case "left": Input.PressKey(KeyCode.LeftArrow); break;
            case "right": Input.PressKey(KeyCode.RightArrow); break;
            case "esc": Input.PressKey(KeyCode.Escape); break;
            // Any argument other than left, including none, touches the right side. On 1080 by
            // 1920, left is x 270 and right is x 810, both at y 960.
            case "touch": Input.AddTouch(new Vector2(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2)); break;
            case "click": note = Click(argument); break;
            case "wait":
                // A wait that fails to parse returns at once and runs no frames.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    return "wait needs seconds\n";
                break;
            case "pause": Engine.ApplicationPause(true); break;
            case "resume": Engine.ApplicationPause(false); break;
            default: return "commands: left, right, touch left|right, click NAME, esc, wait SECONDS, pause, resume\n";
        }
        // Frames still run after a click that was refused or found no button.
        Play(seconds);
        return note + Show();
    }

    // A click reaches a button that is active and interactable, as in Unity.
    string Click(string name)
    {
        // A missing name, an unknown name and an object without a Button all give the same
        // message.
        var button = name != null && objects.TryGetValue(name, out var go) ? go.GetComponent<Button>() : null;
        if (button == null)
            return "no button " + name + "\n";
        if (!button.gameObject.activeInHierarchy || !button.interactable)
            return name + " ignored\n";
        button.onClick.Invoke();
        return "";
    }

    public string Show()
    {
        var text = new StringBuilder();
        var camera = objects["Camera"];
        var rect = camera.GetComponent<Camera>().rect;
        text.Append($"state {StaticCollection._currentGamestate} | score {StaticCollection._score} | highscore {PlayerPrefs.GetInt("Highscore")}" +
            $" | coins {PlayerPrefs.GetInt("Coins")} | time x{Time.timeScale:0.##} | camera y {camera.transform.position.y:0.#}" +
            $" view ({rect.x:0.##}, {rect.y:0.##}, {rect.width:0.##}, {rect.height:0.##})\n");
        var ninja = objects["Ninja"];
        // The 0.6 offset puts the ninja on the row of the platform beneath it. At the starting y
        // of -6.4 this gives Row(-7), which is row 0.
        int ninjaRow = Row(ninja.transform.position.y - 0.6f);
        text.Append(ninja.activeInHierarchy
            ? $"ninja: {Lane(ninja.transform.position.x)} lane, row {ninjaRow}, facing {(ninja.transform.localScale.x < 0 ? "left" : "right")}" +
              $", scarf {(objects["ScarfTrailGameplay"].GetComponent<TrailRenderer>().material.color.a > 0 ? "shown" : "hidden")}\n"
            : "ninja: not shown\n");
        // Lists platforms in rows strictly above the ninja, or all of them while the ninja is
        // hidden, lowest first. An enemy joins a platform when its y minus 1 gives the same row
        // and its lane matches. For example, an enemy at -2.5 gives Row(-3.5), row 1, which is the
        // row of a platform at -3.5.
        var above = Object.FindObjectsOfType<SelfDestruct>().Select(p => p.transform.position)
            .Where(p => !ninja.activeInHierarchy || Row(p.y) > ninjaRow).OrderBy(p => p.y)
            .Select(p => $"{Row(p.y)}:{Lane(p.x)}" + string.Concat(Object.FindObjectsOfType<EnemyBehaviour>()
                .Where(e => Row(e.transform.position.y - 1) == Row(p.y) && Lane(e.transform.position.x) == Lane(p.x))
                .Select(e => $" (enemy facing {(e.transform.localScale.x < 0 ? "left" : "right")})")));
        text.Append("platforms above: " + string.Join(", ", above) + "\n");
        text.Append("ui: " + string.Join(", ", Visible(canvas.transform)) + "\n");
        // The music is taken to be the first looping AudioSource. When there is none, the name and
        // volume print empty.
        var music = objects["AudioManager"].GetComponents<AudioSource>().FirstOrDefault(s => s.loop);
        text.Append($"music: {music?.clip?.name} at volume {music?.volume:0.##}{(music != null && music.mute ? ", muted" : "")}\n");
        text.Append("played: " + string.Join(", ", Engine.Records.Where(r => r.StartsWith("sound ") || r.StartsWith("music ")).Select(r => r.Split(' ')[1])) + "\n");
        // All other records share one line, which is left out when there are none.
        var services = Engine.Records.Where(r => !r.StartsWith("sound ") && !r.StartsWith("music ")).ToList();
        if (services.Count > 0)
            text.Append("stand-ins: " + string.Join("; ", services) + "\n");
        // Cleared after each report, so every record is printed once.
        Engine.Records.Clear();
        return text.ToString();
    }

    /// <summary>
    /// Rows are 3.5 units apart, with y -7 as row 0: -3.5 is row 1, 0 is row 2, and -5.4 gives
    /// 0.457, which is row 0. Exact halves round to even.
    /// </summary>
    static int Row(float y) => (int)Math.Round((y + 7) / 3.5);

    /// <summary>
    /// The cuts at x -1 and 1 lie midway between the lanes; exactly -1 or 1 counts as middle.
    /// </summary>
    static string Lane(float x) => x < -1 ? "left" : x > 1 ? "right" : "middle";

    /// <summary>
    /// Walks the tree depth first, each object before its children, and skips an inactive object
    /// with everything under it. Each entry shows the name, the Text in quotes, the sprite name in
    /// brackets, and (off) for a non-interactable Button.
    /// </summary>
    static IEnumerable<string> Visible(Transform parent)
    {
        foreach (Transform child in parent)
        {
            var go = child.gameObject;
            if (!go.activeSelf)
                continue;
            var button = go.GetComponent<Button>();
            var label = go.GetComponent<Text>();
            var sprite = go.GetComponent<Image>()?.sprite;
            yield return go.name + (label != null ? $" \"{label.text}\"" : "") + (sprite != null ? $" [{sprite.name}]" : "")
                + (button != null && !button.interactable ? " (off)" : "");
            foreach (var name in Visible(child))
                yield return name;
        }
    }
}
