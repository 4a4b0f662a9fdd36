// Stand-in for Unity's runtime services: Input (keys and touches the host gives), Time, Screen, Camera,
// PlayerPrefs (in memory, or in a file the host names), Application (Quit and OpenURL are recorded,
// nothing is opened), Social (Google Play Games' local player: sign-in succeeds with no network unless
// a test has it declined) and the Space inspector attribute.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        LeftArrow,
        RightArrow
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static Touch GetTouch(int index) =>
            index < touches.Count ? touches[index] : throw new ArgumentException("Index out of bounds.");

        public static void ResetInputAxes()
        {
            keysDown.Clear();
            touches.Clear();
        }

        // For the host: a key or a touch that goes down in the next frame.
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void AddTouch(Vector2 position) => touches.Add(new Touch { position = position, phase = TouchPhase.Began });
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum ScreenOrientation
    {
        Portrait
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static ScreenOrientation orientation { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();

        // For the host: the values kept in a file ("key=value" lines) from one start to the next, as
        // Unity keeps them on disk; with no file they stay in memory.
        public static void Load(string path)
        {
            file = path;
            DeleteAll();
            if (File.Exists(path))
                foreach (var pair in File.ReadAllLines(path).Select(line => line.Split('=')))
                    ints[pair[0]] = int.Parse(pair[1]);
        }

        public static void Save()
        {
            if (file == null)
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.Records.Add("quit");
        public static void OpenURL(string url) => Engine.Records.Add("opened " + url);
    }

    public static class Social
    {
        public static LocalUser localUser { get; internal set; } = new LocalUser();
    }

    public class LocalUser
    {
        public bool authenticated { get; internal set; }
        public bool declinesSignIn;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = !declinesSignIn;
            Engine.Records.Add(authenticated ? "signed in" : "sign-in declined");
            callback(authenticated);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
