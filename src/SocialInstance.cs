/*
 * Wraps Unity's Social API and the Google Play Games plugin behind SocialBehaviour overrides for
 * sign-in, leaderboards and achievements. Start calls Init only when AdsManager reports the
 * GooglePlay market; Init publishes the static Instance and, if autoConnect is set, Connect
 * activates Play Games and authenticates the local user. The sign-in callback raises onAuthResult
 * and then starts a coroutine that copies the avatar and nickname into public fields. Report, load
 * and show calls return early unless the user is authenticated, except that the two overview
 * screens first try to connect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;

public class SocialInstance : SocialBehaviour {
	public static SocialInstance Instance;
	public Texture2D Avatar;
    public string AvatarUrl;
    public string Nickname;
    public bool autoConnect = true;

	void Start ()
	{
		// AdsManager.Instance is checked before market is read; on any other market nothing
		// connects and Instance stays unset.
		if (AdsManager.Instance && AdsManager.Instance.market == AdsManager.Market.GooglePlay)
			Init ();

	}
	public void Init() {
		Instance = this;
        Initialize();
    }
    public delegate void AuthResultDelegate(bool result);
	public static event AuthResultDelegate onAuthResult;

    /// <summary>
    /// Returns autoConnect, not the sign-in result, because Connect finishes asynchronously; true
    /// only means a sign-in was started.
    /// </summary>
    private bool Initialize () {
        if (autoConnect) {
            Connect();
        }
        return autoConnect;
    }

    public override void Connect()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        // The callback runs on both success and failure, and TryAvatar is started in either case.
        Social.localUser.Authenticate((bool success) => {
            Debug.LogFormat("Connection to PlayGames result : {0}", success);
            if (onAuthResult != null)
                onAuthResult (success);
            StartCoroutine (TryAvatar ());
        });
    }

    private IEnumerator TryAvatar ()
    {
        // Profile data is read only when a user name exists; the loop then waits one frame-length
        // delay at a time until the image is non-null.
        if(((PlayGamesLocalUser)Social.localUser).userName != null)
        {
            while (((PlayGamesLocalUser)Social.localUser).image == null)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            AvatarUrl = ((PlayGamesLocalUser)Social.localUser).AvatarURL;
            Avatar = ((PlayGamesLocalUser)Social.localUser).image;
            Nickname = ((PlayGamesPlatform)Social.Active).GetUserDisplayName();
        }
    }

    public override void ReportScore(string board, long score)
	{
		if (!Social.localUser.authenticated)
			return;
		
        PlayGamesPlatform.Instance.ReportScore(
			score,
			board, 
			(bool success) => {
				Debug.LogFormat("Report score {0} of leaderboard {1} - result:{2}", score, board, success);
			}	
		);
    }

    public override void ReportScore(string board, float timeInSeconds)
	{
        // The cast truncates, so 12.9 seconds is reported as 12.
        ReportScore(board, (long)timeInSeconds);
    }

    public override void ReportProgress(string achievement, double progress) 
	{
		if (!Social.localUser.authenticated)
			return;
		
        PlayGamesPlatform.Instance.ReportProgress(
			achievement, 
			progress,
			(bool success) => {
				Debug.LogFormat("Report progress {0} of achievement {1} - result:{2}", progress, achievement, success);        	
			}
		);
    }

    public override void IncrementAchievement(string achievement, int steps = 1, int max = 10)
	{
        if (!Social.localUser.authenticated)
            return;
        PlayGamesPlatform.Instance.IncrementAchievement(
            achievement,
            steps,
            (bool success) => {
                Debug.LogFormat("Increment achievement {0} on {1} step(s) - result:{2}", achievement, steps, success);
            }
		);
    }

    public override void UnlockAchievement(string achievement)
	{
		if (!Social.localUser.authenticated)
			return;
		
        // A progress of 100 is full completion on Unity's percentage scale, which unlocks the
        // achievement.
        PlayGamesPlatform.Instance.ReportProgress(
			achievement,
			100,
			(bool result) => {
				Debug.LogFormat("Unlock achievement {0} - result: {1}", achievement, result);
			}
		);
    }

    public override void ShowAchievements() 
	{
		// When Initialize starts a connection it returns true, so the UI call below runs without
		// waiting for the sign-in callback.
		if (!Social.localUser.authenticated && !Initialize())
			return;
		
    	Social.ShowAchievementsUI();
    }

    public override void ShowLeaderboard(string board) {
		if (!Social.localUser.authenticated)
			return;
		
        PlayGamesPlatform.Instance.ShowLeaderboardUI(board);
    }

    public override void ShowLeaderboards()
	{
		if (!Social.localUser.authenticated && !Initialize())
			return;
		
        Social.ShowLeaderboardUI();
    }

    public override void LoadScores(string board, Action<IScore[]> callback) {
		if (!Social.localUser.authenticated)
			return;
		
        Social.LoadScores(board,callback);

    }

    public override void SignOut()
	{
		if (!Social.localUser.authenticated)
			return;
		PlayGamesPlatform.Instance.SignOut();
    }
}
