/*
 * Lets the player tap flying saucers. On each press, Update casts a ray from the main camera
 * through the pointer, up to 100 units. If the nearest collider has a tag from UFO_01 to UFO_10,
 * it asks UFO_Move to reset that saucer, pops its score through Hit_Eff and sets the matching
 * flag. Points rise with the number: 200 for 01 to 04, 300 for 05 and 06, 400 for 07 and 08, 500
 * for 09 and 700 for 10.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
using System.Collections.Generic;//Listを使う時に使用

public class Touch_Ray : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Each flag becomes true when its saucer is hit, and nothing in this class sets it back to
	/// false.
	/// </summary>
	public bool ufo_01_get;
	public bool ufo_02_get;
	public bool ufo_03_get;
	public bool ufo_04_get;
	public bool ufo_05_get;
	public bool ufo_06_get;
	public bool ufo_07_get;
	public bool ufo_08_get;
	public bool ufo_09_get;
	public bool ufo_10_get;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// クリックされた
		if(Input.GetMouseButtonDown(0))
		{
			// メインカメラからクリックした位置へのRayを取る
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Rayがオブジェクトに当たったら
			if (Physics.Raycast(ray, out hit, 100)) {
				// Only the nearest hit is checked, so one tap scores at most one saucer, and any
				// other tag has no effect.
				if(hit.collider.gameObject.tag == "UFO_01"){
					// UFO_Move is taken from this same object and receives the reset message for
					// the saucer that was hit.
					GetComponent<UFO_Move> ().SendMessage ("ufo_01_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (200);
					ufo_01_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_02"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_02_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (200);
					ufo_02_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_03"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_03_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (200);
					ufo_03_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_04"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_04_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (200);
					ufo_04_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_05"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_05_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (300);
					ufo_05_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_06"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_06_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (300);
					ufo_06_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_07"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_07_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (400);
					ufo_07_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_08"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_08_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (400);
					ufo_08_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_09"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_09_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (500);
					ufo_09_get = true;
				}else if(hit.collider.gameObject.tag == "UFO_10"){
					GetComponent<UFO_Move> ().SendMessage ("ufo_10_reset");
					GameObject.Find ("Hit_Eff").GetComponent<Hit_Eff> ().ufo_score_pop (700);
					ufo_10_get = true;
				}
			}
		}
	}
}
