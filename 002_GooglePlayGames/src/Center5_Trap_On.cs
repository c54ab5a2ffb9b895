/*
 * Moves each of two traps to one of three randomly chosen local targets whenever its trigger
 * method runs. The tween time shrinks as the Player's score grows. The reset stops both tweens and
 * places the traps at z 250 and 500. The star reset signals the two Star_Center objects of this
 * segment.
 */
using UnityEngine;

public class Center5_Trap_On : MonoBehaviour {

	public GameObject center5_trap1;
	public GameObject center5_trap2;
	private float center5_trap_speed = 1.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Same score tiers as the other segments: 1.3, 1.0, 0.8 and 0.5 s. Below 1000 the last value
	/// stays.
	/// </summary>
	void center5_speed_select () { 
		float score_cont = GameObject.Find ("Player").GetComponent<PlayerMove> ().score_point;
		if(score_cont >= 1000 && score_cont < 3000) {
			center5_trap_speed = 1.3f;
		}else if(score_cont >= 3000 && score_cont < 5000) {
			center5_trap_speed = 1.0f;
		}else if(score_cont >= 5000 && score_cont < 10000) {
			center5_trap_speed = 0.8f;
		}else if(score_cont >= 10000){
			center5_trap_speed = 0.5f;
		}
	}

	void center5_trap1_on() {
		center5_speed_select ();
		// Outcome 0 slides the trap to local x -2.5 and outcome 1 slides it to x -17.5. Outcome 2
		// drops it to y -15.5. Starting from the reset spot (-10.5, -2), that is 8 units one way,
		// 7 units the other, or 13.5 units down.
		int trap_select = Random.Range(0,3);
		if(trap_select==0) {
			iTween.MoveTo(center5_trap1, iTween.Hash("x", -2.5, "islocal", true, "time", center5_trap_speed));
		}else if(trap_select==1) {
			iTween.MoveTo(center5_trap1, iTween.Hash("x", -17.5, "islocal", true, "time", center5_trap_speed));
		}else if(trap_select==2) {
			iTween.MoveTo(center5_trap1, iTween.Hash("y", -15.5, "islocal", true, "time", center5_trap_speed));
		}
	}
	void center5_trap2_on() {
		center5_speed_select ();
		int trap_select = Random.Range(0,3);
		if(trap_select==0) {
			iTween.MoveTo(center5_trap2, iTween.Hash("x", -2.5f, "islocal", true, "time", center5_trap_speed));
		}else if(trap_select==1) {
			iTween.MoveTo(center5_trap2, iTween.Hash("x", -17.5f, "islocal", true, "time", center5_trap_speed));
		}else if(trap_select==2) {
			iTween.MoveTo(center5_trap2, iTween.Hash("y", -15.5f, "islocal", true, "time", center5_trap_speed));
		}
	}

	void center5_star_reset () {
		GameObject.Find ("Star_P1_Center5").GetComponent<Star_Center> ().SendMessage ("star_reset");
		GameObject.Find ("Star_P2_Center5").GetComponent<Star_Center> ().SendMessage ("star_reset");
	}
	/// <summary>
	/// Tweens stop first so the positions written next are not overridden by a running move.
	/// </summary>
	void st_reset_trap_center5() {
		iTween.Stop (center5_trap1);
		iTween.Stop (center5_trap2);
		center5_trap1.transform.localPosition = new Vector3 (-10.5f,-2f, 250f);
		center5_trap2.transform.localPosition = new Vector3 (-10.5f,-2f, 500f);
	}
}
