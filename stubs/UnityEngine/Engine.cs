// Stand-in for Unity's player loop, driven by the host: it runs the frames, sends the pause message,
// unloads the scene, and keeps a record of what the stand-ins did (sounds, ads, sign-in, URLs, quit).
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> Records = new List<string>();

        // One frame: Start, FixedUpdate and the physics step, Update, the animators, LateUpdate.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Each(b =>
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            });
            if (Time.timeScale > 0)
            {
                Each(b => b.Send("FixedUpdate"));
                Physics2D.Simulate();
            }
            Each(b => b.Send("Update"));
            foreach (var animator in Object.FindObjectsOfType<Animator>())
                if (animator.enabled && animator.gameObject.activeInHierarchy)
                    animator.Update(Time.deltaTime);
            Each(b => b.Send("LateUpdate"));
            Input.ResetInputAxes();
        }

        public static void ApplicationPause(bool paused) => Each(b => b.Send("OnApplicationPause", paused));

        // Unloads the scene and forgets what the last one left behind.
        public static void Reset()
        {
            objects.Clear();
            Records.Clear();
            Physics2D.Reset();
            Input.ResetInputAxes();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Advertisement.Reset();
            Social.localUser = new LocalUser();
        }

        static void Each(Action<MonoBehaviour> action)
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    action(behaviour);
        }
    }
}
