/*
 * Launches one of ten saucers at a time across the screen and moves a marker along with it. Start
 * parks every saucer at x 10, z 10 and a random height. UFO_Trigger reads the player's score,
 * picks an index into ufo_select from a range that widens as the score grows, and calls the
 * matching move method. That method shows the saucer and the marker and starts iTween tweens that
 * spin the saucer and fly it to x -10. Each frame Update keeps the marker under the chosen saucer,
 * and once a saucer reaches x -10 its reset method parks it again and hides it and the marker.
 */
using UnityEngine;

public class UFO_Move : MonoBehaviour {

	public GameObject ufo_01;
	public GameObject ufo_02;
	public GameObject ufo_03;
	public GameObject ufo_04;
	public GameObject ufo_05;
	public GameObject ufo_06;
	public GameObject ufo_07;
	public GameObject ufo_08;
	public GameObject ufo_09;
	public GameObject ufo_10;
	/// <summary>
	/// Index of the chosen saucer, from 0 for ufo_01 up to 9 for ufo_10. UFO_Trigger writes it and
	/// Update reads it, so changing it during a flight moves the marker to another saucer.
	/// </summary>
	public int ufo_select;
	public Camera sub_cam;
	/// <summary>
	/// Every move method shows it and every reset method hides it.
	/// </summary>
	public GameObject ufo_pop;	// Sub Canvas
	private Vector3 ufo_pop_point;
	/// <summary>
	/// Stays false until the first move method runs. Nothing in this class sets it back to false,
	/// so from then on Update positions the marker every frame, even while the marker is hidden.
	/// </summary>
	private bool ufo_pop_on;
	
	void Start () {
		// Parks each saucer off to the right at x 10, each with its own random height between -6.5
		// and 3. The move tweens change only x and y, so z stays at 10 throughout.
		ufo_01.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_02.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_03.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_04.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_05.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_06.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_07.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_08.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_09.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_10.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
	}
	
	void Update () {
		// The marker follows whichever saucer ufo_select names, and it is read fresh each frame so
		// the marker tracks the tween while it runs.
		if(ufo_select == 0 && ufo_pop_on) {
			ufo_pop_point = ufo_01.transform.localPosition;
			// Places the marker two units below the saucer with the same x and z; for a saucer at
			// y 1.5 the marker goes to y -0.5.
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 1 && ufo_pop_on) {
			ufo_pop_point = ufo_02.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 2 && ufo_pop_on) {
			ufo_pop_point = ufo_03.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 3 && ufo_pop_on) {
			ufo_pop_point = ufo_04.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 4 && ufo_pop_on) {
			ufo_pop_point = ufo_05.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 5 && ufo_pop_on) {
			ufo_pop_point = ufo_06.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 6 && ufo_pop_on) {
			ufo_pop_point = ufo_07.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 7 && ufo_pop_on) {
			ufo_pop_point = ufo_08.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 8 && ufo_pop_on) {
			ufo_pop_point = ufo_09.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		else if(ufo_select == 9 && ufo_pop_on) {
			ufo_pop_point = ufo_10.transform.localPosition;
			ufo_pop_point.y = ufo_pop_point.y - 2;
			ufo_pop.transform.localPosition = ufo_pop_point;
		}
		// Only the exact value -10 triggers a reset, and the move tween reaches that value at its
		// final step. The else-if chain resets at most one saucer per frame, checking ufo_01
		// first, so a second finished saucer waits for the next frame.
		if(ufo_01.transform.localPosition.x == -10) { ufo_01_reset(); }
		else if(ufo_02.transform.localPosition.x == -10) { ufo_02_reset(); }
		else if(ufo_03.transform.localPosition.x == -10) { ufo_03_reset(); }
		else if(ufo_04.transform.localPosition.x == -10) { ufo_04_reset(); }
		else if(ufo_05.transform.localPosition.x == -10) { ufo_05_reset(); }
		else if(ufo_06.transform.localPosition.x == -10) { ufo_06_reset(); }
		else if(ufo_07.transform.localPosition.x == -10) { ufo_07_reset(); }
		else if(ufo_08.transform.localPosition.x == -10) { ufo_08_reset(); }
		else if(ufo_09.transform.localPosition.x == -10) { ufo_09_reset(); }
		else if(ufo_10.transform.localPosition.x == -10) { ufo_10_reset(); }
	}
	void UFO_Trigger() {
		// Looks up the object named Player on every call and reads its PlayerMove score_point as a
		// float.
		float game_score = GameObject.Find("Player").GetComponent<PlayerMove>().score_point;
		// The integer Random.Range excludes its upper bound, so a score of 7000 draws from 0 to 4,
		// which covers ufo_01 to ufo_05. A negative score matches no branch and leaves ufo_select
		// at its previous value.
		if(game_score >= 0.0f && game_score < 5000.0f) { ufo_select = Random.Range(0,3); }		// UFO 01, 02, 03
		else if(game_score >= 5000.0f && game_score < 10000.0f) { ufo_select = Random.Range(0,5); }	// UFO 01, 02, 03, 04, 05
		else if(game_score >= 10000.0f && game_score < 30000.0f) { ufo_select = Random.Range(0,7); }	// UFO 01, 02, 03, 04, 05, 06, 07
		else if(game_score >= 30000.0f && game_score < 50000.0f) { ufo_select = Random.Range(0,9); }	// UFO 01, 02, 03, 04, 05, 06, 07, 08, 09
		else if(game_score >= 50000.0f) { ufo_select = Random.Range(0,10); }	// UFO 01, 02, 03, 04, 05, 06, 07, 08, 09, 10
		// Calling UFO_Trigger again before a flight ends launches another saucer while the first
		// keeps flying, and the marker switches to the new one.
		if(ufo_select == 0) { ufo_01_move(); }
		else if(ufo_select == 1) { ufo_02_move(); }
		else if(ufo_select == 2) { ufo_03_move(); }
		else if(ufo_select == 3) { ufo_04_move(); }
		else if(ufo_select == 4) { ufo_05_move(); }
		else if(ufo_select == 5) { ufo_06_move(); }
		else if(ufo_select == 6) { ufo_07_move(); }
		else if(ufo_select == 7) { ufo_08_move(); }
		else if(ufo_select == 8) { ufo_09_move(); }
		else if(ufo_select == 9) { ufo_10_move(); }
	}
	void ufo_01_move() {
		ufo_01.SetActive(true); ufo_pop.SetActive(true);
		// Three full turns about the local y axis over the same 5 seconds as the move, so the spin
		// and the flight end together.
		iTween.RotateAdd(ufo_01, iTween.Hash("y",1080, "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		// Flies to x -10 at constant speed toward a new random height between -6.5 and 3; the
		// 20-unit trip in 5 seconds works out to 4 units per second.
		iTween.MoveTo(ufo_01, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_02_move() {
		ufo_02.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_02, iTween.Hash("y",1080, "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_02, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_03_move() {
		ufo_03.SetActive(true); ufo_pop.SetActive(true);
		// ufo_03 and ufo_04 cover the same 20 units in 3 seconds, about 6.7 units per second.
		iTween.RotateAdd(ufo_03, iTween.Hash("y",1080, "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_03, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_04_move() {
		ufo_04.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_04, iTween.Hash("y",1080, "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_04, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_05_move() {
		ufo_05.SetActive(true); ufo_pop.SetActive(true);
		// From ufo_05 on, each saucer tumbles two turns about x and one turn about y per flight.
		iTween.RotateAdd(ufo_05, iTween.Hash("x",720, "y",360, "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_05, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_06_move() {
		ufo_06.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_06, iTween.Hash("x",720, "y",360, "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_06, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",5.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_07_move() {
		ufo_07.SetActive(true); ufo_pop.SetActive(true);
		// ufo_07 and ufo_08 take 4 seconds, or 5 units per second; ufo_09 and ufo_10 take 3
		// seconds.
		iTween.RotateAdd(ufo_07, iTween.Hash("x",720, "y",360, "time",4.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_07, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",4.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_08_move() {
		ufo_08.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_08, iTween.Hash("x",720, "y",360, "time",4.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_08, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",4.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_09_move() {
		ufo_09.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_09, iTween.Hash("x",720, "y",360, "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_09, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_10_move() {
		ufo_10.SetActive(true); ufo_pop.SetActive(true);
		iTween.RotateAdd(ufo_10, iTween.Hash("x",720, "y",360, "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(ufo_10, iTween.Hash("x",-10, "y",Random.Range(-6.5f,3), "time",3.0f, "islocal",true, "easetype",iTween.EaseType.linear));
		ufo_pop_on = true;
	}
	void ufo_01_reset() {
		// Stops the spin as well as the move, so no tween keeps acting on the saucer after it is
		// parked.
		iTween.Stop(ufo_01);
		// Puts the saucer back at the right edge with a fresh starting height, ready for its next
		// launch.
		ufo_01.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		// The marker stays hidden until a move method shows it again.
		ufo_01.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_02_reset() {
		iTween.Stop(ufo_02);
		ufo_02.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_02.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_03_reset() {
		iTween.Stop(ufo_03);
		ufo_03.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_03.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_04_reset() {
		iTween.Stop(ufo_04);
		ufo_04.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_04.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_05_reset() {
		iTween.Stop(ufo_05);
		ufo_05.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_05.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_06_reset() {
		iTween.Stop(ufo_06);
		ufo_06.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_06.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_07_reset() {
		iTween.Stop(ufo_07);
		ufo_07.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_07.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_08_reset() {
		iTween.Stop(ufo_08);
		ufo_08.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_08.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_09_reset() {
		iTween.Stop(ufo_09);
		ufo_09.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_09.SetActive(false); ufo_pop.SetActive(false);
	}
	void ufo_10_reset() {
		iTween.Stop(ufo_10);
		ufo_10.transform.localPosition = new Vector3( 10, Random.Range(-6.5f,3), 10 );
		ufo_10.SetActive(false); ufo_pop.SetActive(false);
	}
}
