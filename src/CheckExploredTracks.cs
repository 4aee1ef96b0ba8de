using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;


public class CheckExploredTracks : MonoBehaviour {
	
	public int tracksCount = 4;
	
	// Use this for initialization
	void Start () {
		// Saved before the count so this track is included.
		PlayerPrefs.SetInt (SceneManager.GetActiveScene ().name + "Explored", 1);//set explored when reaching final goal, this includes achievemnt test track
		Analytics.CustomEvent (SceneManager.GetActiveScene ().name + "Explored");

		int exploredTracksCount = 0;
		for (int i = 0; i < tracksCount; i++) {
			// Counts only scenes named "TrackNN" plus an index below tracksCount, matching the key
			// written above.
			if (PlayerPrefs.GetInt ("TrackNN" + i + "Explored", 0) == 1) {
				exploredTracksCount++;
			}
		}
		if (exploredTracksCount == tracksCount) {
			if (SocialInstance.Instance) {
				SocialInstance.Instance.UnlockAchievement (GPGSIds.achievement_explore_all_tracks);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
