// Plain stand-ins for the services the game signs up to: the Unity Ads service (an ad "plays out"
// at once; only a test sets another result) and Google Play Games (sign-out, leaderboards).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        public static ShowResult result = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode = false) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Records.Add("ad " + placementId + " " + result);
            showOptions.resultCallback(result);
        }

        internal static void Reset()
        {
            initialized = false;
            result = ShowResult.Finished;
        }
    }
}

namespace GooglePlayGames
{
    using UnityEngine;

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public void SignOut()
        {
            Social.localUser.authenticated = false;
            Engine.Records.Add("signed out");
        }

        public void ShowLeaderboardUI(string leaderboardId) => Engine.Records.Add("leaderboard " + leaderboardId);
    }
}
