/*
 * Makes Google Play Games the backend for Unity's Social API and signs the player in on Awake,
 * logging only success or failure. Other scripts call its methods to open the leaderboard screen
 * or post scores.
 */
using UnityEngine;

public class GooglePlay_On : MonoBehaviour {

	void Awake(){
		GooglePlayGames.PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate((bool success) => {
			Debug.Log("login: "+success);
		});
	}

	void Update (){
		// Called every frame; it keeps this object across scene loads so the reporting methods
		// stay reachable.
		DontDestroyOnLoad (gameObject);
	}

	public void ShowLeaderboardUI()
	{
		Social.ShowLeaderboardUI();
	}

	public void ReportSwipeScore(long swipe_score) {
		// Each report posts to its own fixed leaderboard ID and ignores the result callback.
		Social.ReportScore(swipe_score, "LEADERBOARD_ID_SWIPE_SCORE", (bool success) => { });
	}

	public void ReportSwipeCombo(long swipe_combo) {
		Social.ReportScore(swipe_combo, "LEADERBOARD_ID_SWIPE_COMBO", (bool success) => { });
	}

	public void ReportSwipeNoStar(long swipe_nostar) {
		Social.ReportScore(swipe_nostar, "LEADERBOARD_ID_SWIPE_NOSTAR", (bool success) => { });
	}

	public void ReportSensorScore(long sensor_score) {
		Social.ReportScore(sensor_score, "LEADERBOARD_ID_SENSOR_SCORE", (bool success) => { });
	}

	public void ReportSensorCombo(long sensor_combo) {
		Social.ReportScore(sensor_combo, "LEADERBOARD_ID_SENSOR_COMBO", (bool success) => { });
	}

	public void ReportSensorNoStar(long sensor_nostar) {
		Social.ReportScore(sensor_nostar, "LEADERBOARD_ID_SENSOR_NOSTAR", (bool success) => { });
	}
}
