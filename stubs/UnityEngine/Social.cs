// Plain stand-in for the Unity engine's Social API (not Unity itself): it forwards to the active
// platform, a local one whose user is not signed in until the Play Games stand-in is activated.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
    }

    // The engine's own platform: its user never signs in, and its screens and scores are empty.
    public class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
        public void LoadScores(string leaderboardID, Action<IScore[]> callback) { }
        public void Authenticate(Action<bool> callback) { callback(false); }
        public bool authenticated { get { return false; } }
        public string userName { get { return null; } }
    }

    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
    }
}
