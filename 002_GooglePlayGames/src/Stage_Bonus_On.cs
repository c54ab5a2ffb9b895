/*
 * A pickup that spins at 30 degrees per second and starts a timed big-star bonus when the player
 * touches it.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Stage_Bonus_On : MonoBehaviour {

	public GameObject big_star_eff;
	public GameObject rainbow_road;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Rotate (0, 0, 30 * Time.deltaTime);	
	}

	/// <summary>
	/// A touch hides the pickup, sets big_star_on and swaps the BGM for a sound effect. The invokes
	/// then follow a fixed timeline: bonus music at 1.2 s, the rainbow road moved to z 2300 at 3.0
	/// s, and the bonus ended with the BGM back at 4.5 s.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			this.gameObject.GetComponent<Renderer>().enabled = false;
			big_star_eff.SetActive (false);
			GameObject.Find ("Player").GetComponent<PlayerMove>().big_star_on = true;
			GameObject.Find ("Player").GetComponent<PlayerMove> ().SendMessage ("Player_Eff_On");
			GameObject.Find ("GameController").GetComponent<AudioSource>().Stop();//BGM止める
			GameObject.Find ("Big_Star_SE").GetComponent<AudioSource>().Play();
			Invoke ("big_star_bgm", 1.2f);
			Invoke ("big_star_off", 4.5f);
			Invoke ("rainbow_road_move", 3.0f);
		}	
	}

	void rainbow_road_move(){
		rainbow_road.transform.localPosition = new Vector3 (0, -5, 2300);
	}

	/// <summary>
	/// Restores the pickup and its effect, stops the bonus music and moves the road back to z 400.
	/// </summary>
	void bonus_trap_reset(){
		this.gameObject.GetComponent<Renderer>().enabled = true;
		big_star_eff.SetActive (true);
		this.GetComponent<AudioSource>().Stop ();
		rainbow_road.transform.localPosition = new Vector3 (0, -5, 400);
	}

	void big_star_bgm(){
		this.gameObject.GetComponent<AudioSource>().Play ();
	}

	void big_star_off(){
		GameObject.Find ("Player").GetComponent<PlayerMove>().big_star_on = false;
		GameObject.Find ("Player").GetComponent<PlayerMove> ().SendMessage ("Player_Eff_Off");
		GameObject.Find ("GameController").GetComponent<AudioSource>().Play();
	}
}
