/*
 * Abstract base for one social platform: a subclass supplies every call, and nothing here holds
 * state or a body.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The game's calls to a social platform: sign-in, scores, achievements and their screens.
/// </summary>
public abstract class SocialBehaviour : MonoBehaviour
{
    public abstract void Connect();
    public abstract void ReportScore(string board, long score);
    /// <summary>
    /// An int score picks the long overload, since long is the better conversion, so only a float
    /// reaches this time overload.
    /// </summary>
    public abstract void ReportScore(string board, float timeInSeconds);
    public abstract void ReportProgress(string achievement, double progress);
    public abstract void IncrementAchievement(string achievement, int steps = 1, int max = 10);
    public abstract void UnlockAchievement(string achievement);
    public abstract void ShowAchievements();
    public abstract void ShowLeaderboard(string board);
    public abstract void ShowLeaderboards();
    public abstract void LoadScores(string board, Action<IScore[]> callback);
    public abstract void SignOut();
}
