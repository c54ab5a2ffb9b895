/*
 * Runs the title screen. Awake starts Unity Ads where the platform supports them. Start shows a
 * nend icon, loads the six best records and schedules a pause of the jet effects. OnGUI draws the
 * buttons. The records stay in fields so the ranking button can post them to Google Play Games
 * before opening the leaderboard UI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Title : MonoBehaviour {

	public GUISkin title_skin;
	public GUISkin new_skin;

	void Awake()
	{
		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
	}

	//ベストスコア
	private long swipe_best_score;
	private long swipe_best_combo;
	private long swipe_best_nostar;

	private long sensor_best_score;
	private long sensor_best_combo;
	private long sensor_best_nostar;

	// Use this for initialization
	void Start () {
		GameObject.Find ("NendAdIcon1").SendMessage ("Show");

		//スワイプの記録
		if (PlayerPrefs.HasKey ("Best_Score_Swipe")) {
			// Records are stored as floats and cast to long, which drops any fraction (1234.9
			// becomes 1234). A missing key gives 0, and the five reads below follow the same rule.
			swipe_best_score = (long)PlayerPrefs.GetFloat ("Best_Score_Swipe");
		} else {
			swipe_best_score = 0;
		}

		if (PlayerPrefs.HasKey ("Best_Combo_Swipe")) {
			swipe_best_combo = (long)PlayerPrefs.GetFloat ("Best_Combo_Swipe");
		} else {
			swipe_best_combo = 0;
		}

		if (PlayerPrefs.HasKey ("Best_No_Star_Swipe")) {
			swipe_best_nostar = (long)PlayerPrefs.GetFloat ("Best_No_Star_Swipe");
		} else {
			swipe_best_nostar = 0;
		}

		//センサーの記録
		if (PlayerPrefs.HasKey ("Best_Score_Sensor")) {
			sensor_best_score = (long)PlayerPrefs.GetFloat ("Best_Score_Sensor");
		} else {
			sensor_best_score = 0;
		}

		if (PlayerPrefs.HasKey ("Best_Combo_Sensor")) {
			sensor_best_combo = (long)PlayerPrefs.GetFloat ("Best_Combo_Sensor");
		} else {
			sensor_best_combo = 0;
		}

		if (PlayerPrefs.HasKey ("Best_No_Star_Sensor")) {
			sensor_best_nostar = (long)PlayerPrefs.GetFloat ("Best_No_Star_Sensor");
		} else {
			sensor_best_nostar = 0;
		}

		//エフエクト止める
		StartCoroutine (Eff_Stop(0.15f));
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Pauses both jet particle systems after the given delay, so they run for that long before
	/// they freeze.
	/// </summary>
	IEnumerator Eff_Stop (float time) {
		yield return new WaitForSeconds (time);
		GameObject.Find ("Jet_Eff_L").GetComponent<ParticleSystem>().Pause ();
		GameObject.Find ("Jet_Eff_R").GetComponent<ParticleSystem>().Pause ();
	}

	//GUIのボタンを表示
	void OnGUI () {

		//スキンをここに
		GUI.skin = title_skin;

		// The buttons are 360x100, centred horizontally and stacked 120 px apart. On a 1080x1920
		// screen they sit at x 360, with tops at y 930, 1050 and 1170.
		if(GUI.Button(new Rect(Screen.width / 2 - 180, Screen.height /2 - 30 , 360, 100), "Game Start")){

			Application.LoadLevel("controller_type");
		}
		if(GUI.Button(new Rect(Screen.width / 2 - 180, Screen.height /2 + 90 , 360, 100), "World Ranking")){		
			// All six bests are posted on every press before the leaderboard opens, including
			// zeros for modes with no stored record.
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSwipeScore(swipe_best_score);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSwipeCombo(swipe_best_combo);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSwipeNoStar(swipe_best_nostar);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSensorScore(sensor_best_score);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSensorCombo(sensor_best_combo);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().ReportSensorNoStar(sensor_best_nostar);
			GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On> ().SendMessage ("ShowLeaderboardUI");
		}
		if(GUI.Button(new Rect(Screen.width / 2 - 180, Screen.height /2 + 210 , 360, 100), "Other Games")){
			var options = new ShowOptions();
			options.pause = true;
			options.resultCallback = result => {
				Debug.Log(result.ToString());
			};
			// A null placement uses the default one. The game pauses while the ad shows, and the
			// callback only logs the result.
			Advertisement.Show(null, options);
		}

		// OnGUI can run several times a frame, so title_skin is set again at the top of each call.
		// The NEW label then lands beside the third button.
		GUI.skin = new_skin;
		GUI.Label( new Rect(Screen.width / 2 + 110, Screen.height /2 + 170, 128, 128), "NEW");

	}
}
