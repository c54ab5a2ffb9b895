/*
 * Raises traps on a track segment that has two rows of three traps. Each trigger picks one trap at
 * random in a row and tweens it upward with iTween. Before each move, center3_speed_select reads
 * the Player's PlayerMove.score_point and shortens the tween time as the score climbs.
 * st_reset_trap_center3 stops the tweens and puts all six traps back at fixed start positions.
 * center3_star_reset tells this segment's two Star_Center objects to reset.
 */
using UnityEngine;

public class Center3_Trap_On : MonoBehaviour {

	public GameObject center3_trap1_center;
	public GameObject center3_trap1_left;
	public GameObject center3_trap1_right;
	public GameObject center3_trap2_center;
	public GameObject center3_trap2_left;
	public GameObject center3_trap2_right;

	/// <summary>
	/// Tween duration in seconds. The value 1.8 is used only until the score first reaches 1000.
	/// </summary>
	private float center3_trap_speed = 1.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The tiers are: 1000 to 2999 gives 1.3 s, 3000 to 4999 gives 1.0 s, 5000 to 9999 gives 0.8 s,
	/// and 10000 or more gives 0.5 s. For example, a score of 4200 makes a trap take 1.0 s to rise.
	/// Below 1000 nothing is assigned, so the field keeps its last value rather than going back to
	/// 1.8.
	/// </summary>
	void center3_speed_select () { 
		float score_cont = GameObject.Find ("Player").GetComponent<PlayerMove> ().score_point;
		if(score_cont >= 1000 && score_cont < 3000) {
			center3_trap_speed = 1.3f;
		}else if(score_cont >= 3000 && score_cont < 5000) {
			center3_trap_speed = 1.0f;
		}else if(score_cont >= 5000 && score_cont < 10000) {
			center3_trap_speed = 0.8f;
		}else if(score_cont >= 10000){
			center3_trap_speed = 0.5f;
		}
	}

	void center3_trap1_on() {
		center3_speed_select ();
		// The int overload of Random.Range excludes its upper bound, so trap_select is 0, 1 or 2
		// and exactly one trap moves per call. The center trap rises to local y -93, while the
		// side traps stop at -55.
		int trap_select = Random.Range(0,3);
		if(trap_select==0) {
			iTween.MoveTo(center3_trap1_center, iTween.Hash("y", -93, "islocal", true, "time", center3_trap_speed));
		}else if(trap_select==1) {
			iTween.MoveTo(center3_trap1_left, iTween.Hash("y", -55, "islocal", true, "time", center3_trap_speed));
		}else if(trap_select==2) {
			iTween.MoveTo(center3_trap1_right, iTween.Hash("y", -55, "islocal", true, "time", center3_trap_speed));
		}
	}
	/// <summary>
	/// Same selection and heights as center3_trap1_on, applied to the second row of traps.
	/// </summary>
	void center3_trap2_on() {
		center3_speed_select ();
		int trap_select = Random.Range(0,3);
		if(trap_select==0) {
			iTween.MoveTo(center3_trap2_center, iTween.Hash("y", -93, "islocal", true, "time", center3_trap_speed));
		}else if(trap_select==1) {
			iTween.MoveTo(center3_trap2_left, iTween.Hash("y", -55, "islocal", true, "time", center3_trap_speed));
		}else if(trap_select==2) {
			iTween.MoveTo(center3_trap2_right, iTween.Hash("y", -55, "islocal", true, "time", center3_trap_speed));
		}
	}

	/// <summary>
	/// GameObject.Find works by name, so both star objects must exist and be active under these
	/// exact names. If they are not, the call on the null result throws.
	/// </summary>
	void center3_star_reset () {
		GameObject.Find ("Star_P1_Center3").GetComponent<Star_Center> ().SendMessage ("star_reset");
		GameObject.Find ("Star_P2_Center3").GetComponent<Star_Center> ().SendMessage ("star_reset");
	}
	/// <summary>
	/// Tweens are stopped before the positions are written, so a still-running MoveTo cannot pull a
	/// trap away from its reset spot. For example, the first-row center trap goes back to y -140,
	/// below the -93 it rises to.
	/// </summary>
	void st_reset_trap_center3() {
		iTween.Stop (center3_trap1_center);
		iTween.Stop (center3_trap1_left);
		iTween.Stop (center3_trap1_right);
		iTween.Stop (center3_trap2_center);
		iTween.Stop (center3_trap2_left);
		iTween.Stop (center3_trap2_right);
		center3_trap1_center.transform.localPosition = new Vector3 (0, -140, 130);
		center3_trap1_left.transform.localPosition = new Vector3 (-33f, -150f, 177f);
		center3_trap1_right.transform.localPosition = new Vector3 (33f, -150f, 177f);
		center3_trap2_center.transform.localPosition = new Vector3 (0f, -150f, 453f);
		center3_trap2_left.transform.localPosition = new Vector3 (-33f, -130f, 500f);
		center3_trap2_right.transform.localPosition = new Vector3 (33f, -140f, 500f);
	}
}
