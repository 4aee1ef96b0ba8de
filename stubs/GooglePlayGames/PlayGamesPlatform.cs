// Plain stand-in for the Play Games sign-in and achievements service (not its code): a local
// player signs in; scores, progress and steps are kept here, printed and answered with success.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        class Score : IScore
        {
            public string leaderboardID { get; set; }
            public long value { get; set; }
        }

        public static bool DebugLogEnabled;
        public static PlayGamesPlatform Instance { get; private set; }

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        readonly List<Score> scores = new List<Score>();
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly Dictionary<string, int> steps = new Dictionary<string, int>();

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(new Score { leaderboardID = board, value = score });
            Answer("score " + score + " on " + board, callback);
        }

        public void ReportProgress(string achievement, double value, Action<bool> callback)
        {
            progress[achievement] = value;
            Answer("progress " + value + " of " + achievement, callback);
        }

        public void IncrementAchievement(string achievement, int count, Action<bool> callback)
        {
            int n;
            steps.TryGetValue(achievement, out n);
            steps[achievement] = n + count;
            Answer(achievement + " at " + steps[achievement] + " steps", callback);
        }

        /// <summary>
        /// The screens here only log, and only when DebugLogEnabled is set, whereas Play Games
        /// opens its own achievement and leaderboard UI.
        /// </summary>
        public void ShowAchievementsUI()
        {
            Log("achievements: " + string.Join(", ", progress.Select(p => p.Key + " " + p.Value).Concat(steps.Select(p => p.Key + " " + p.Value + " steps"))));
        }

        public void ShowLeaderboardUI()
        {
            Log("leaderboards: " + string.Join(", ", scores.Select(s => s.leaderboardID).Distinct()));
        }

        public void ShowLeaderboardUI(string board)
        {
            Log("leaderboard " + board + ": " + string.Join(", ", scores.Where(s => s.leaderboardID == board).Select(s => s.value)));
        }

        public void LoadScores(string board, Action<IScore[]> callback)
        {
            callback(scores.Where(s => s.leaderboardID == board).ToArray());
        }

        public void SignOut()
        {
            user.SignOut();
            Log("signed out");
        }

        public string GetUserDisplayName() { return user.userName; }

        /// <summary>
        /// Every report succeeds at once in this stub, unlike Play Games, which sends it to the
        /// service and gives the callback its result later.
        /// </summary>
        static void Answer(string what, Action<bool> callback)
        {
            Log(what);
            if (callback != null)
                callback(true);
        }

        static void Log(string text)
        {
            if (DebugLogEnabled)
                Debug.Log("[Play Games] " + text);
        }
    }
}
