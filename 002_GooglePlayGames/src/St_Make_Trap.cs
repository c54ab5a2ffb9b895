/*
 * Builds and animates one three-position wall trap. st_make_trap turns on a stone wall and a gold
 * wall at each of P1 to P3 and spins each one to a random local z angle. It then hides one wall of
 * each pair, so every position keeps exactly one wall. Update keeps move_time in step with the
 * score, and st_move_trap_center1_2 uses it to raise the P2 wall that is left. st_make_trap must
 * run before the move or reset calls, since it is what fills the wall fields.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class St_Make_Trap : MonoBehaviour {//how to use 「    this.gameObject.SendMessage ("st_make_trap");」


	int wall_select;
	GameObject wall_stone_p1,wall_stone_p2,wall_stone_p3;
	GameObject wall_gold_p1,wall_gold_p2,wall_gold_p3;
	/// <summary>
	/// Seconds the P2 wall takes to rise: 1.8 from Start, lowered as the score reaches each tier.
	/// </summary>
	float move_time;

	// Use this for initialization
	void Start () {
		move_time = 1.8f;

	}
	
	// Update is called once per frame
	void Update () {
		float st_point;
		// Tiers: 1000-2999 gives 1.3, 3000-4999 gives 1.0, 5000-9999 gives 0.8, and 10000 or more
		// gives 0.5. For example, 4200 gives 1.0, and a score below 1000 leaves the value as it
		// is.
		st_point = GameObject.Find ("Player").GetComponent<PlayerMove> ().score_point;
		if (st_point >= 1000 && st_point < 3000) {
			move_time = 1.3f;
		} else if (st_point >= 3000 && st_point < 5000) {
			move_time = 1.0f;
		} else if (st_point >= 5000 && st_point < 10000) {
			move_time = 0.8f;
		} else if (st_point >= 10000) {
			move_time = 0.5f;
		}


	
	}

	void st_make_trap(){
		wall_stone_p1 = this.transform.FindChild ("Wall_Stone_P1").gameObject;
		wall_stone_p2 = this.transform.FindChild ("Wall_Stone_P2").gameObject;
		wall_stone_p3 = this.transform.FindChild ("Wall_Stone_P3").gameObject;
		wall_gold_p1 = this.transform.FindChild ("Wall_Gold_P1").gameObject;
		wall_gold_p2 = this.transform.FindChild ("Wall_Gold_P2").gameObject;
		wall_gold_p3 = this.transform.FindChild ("Wall_Gold_P3").gameObject;

		wall_stone_p1.SetActive (true);
		iTween.RotateTo (wall_stone_p1,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);

		wall_stone_p2.SetActive (true);
		iTween.RotateTo (wall_stone_p2,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);

		wall_stone_p3.SetActive (true);
		iTween.RotateTo (wall_stone_p3,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);

		wall_gold_p1.SetActive (true);
		iTween.RotateTo (wall_gold_p1,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);

		wall_gold_p2.SetActive (true);
		iTween.RotateTo (wall_gold_p2,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);

		wall_gold_p3.SetActive (true);
		iTween.RotateTo (wall_gold_p3,iTween.Hash(//もっとも一般的なスクリプトの書き方
			"z",Random.Range(0,360),
			"islocal", true,//親を基準にした場所に移動する
			"time", 1)
		);


		// The int overload of Random.Range excludes the upper bound, so each pick is 0 or 1 with
		// even odds: 0 keeps gold, 1 keeps stone.
		wall_select = Random.Range (0, 2);
		if (wall_select == 0) {
			wall_stone_p1.SetActive (false);
		} else {
			wall_gold_p1.SetActive (false);
		}

		wall_select = Random.Range (0, 2);
		if (wall_select == 0) {
			wall_stone_p2.SetActive (false);
		} else {
			wall_gold_p2.SetActive (false);
		}

		wall_select = Random.Range (0, 2);
		if (wall_select == 0) {
			wall_stone_p3.SetActive (false);
		} else {
			wall_gold_p3.SetActive (false);
		}

		this.transform.FindChild ("Star_P1_Center").GetComponent<Star_Center> ().SendMessage ("star_reset");
		this.transform.FindChild ("Star_P2_Center").GetComponent<Star_Center> ().SendMessage ("star_reset");
		this.transform.FindChild ("Star_P3_Center").GetComponent<Star_Center> ().SendMessage ("star_reset");

	}

	/// <summary>
	/// Raises whichever P2 wall is active to local y 10 over move_time. Stone is checked first, and
	/// if neither wall is active nothing moves.
	/// </summary>
	void st_move_trap_center1_2(){
		if (wall_stone_p2.activeSelf) {
			iTween.MoveTo (wall_stone_p2,iTween.Hash(//もっとも一般的なスクリプトの書き方
				"y",10,
				"islocal", true,//親を基準にした場所に移動する
				"time", move_time)
			);
		} else if (wall_gold_p2.activeSelf) {
			iTween.MoveTo (wall_gold_p2,iTween.Hash(//もっとも一般的なスクリプトの書き方
				"y",10,
				"islocal", true,//親を基準にした場所に移動する
				"time", move_time)
			);
		}
	}

	/// <summary>
	/// Stopping the tweens first keeps a running move from overriding the reset position.
	/// </summary>
	void st_reset_trap_center1_2(){
		iTween.Stop (wall_stone_p2);
		iTween.Stop (wall_gold_p2);
		this.transform.FindChild ("Wall_Gold_P2").transform.localPosition = new Vector3 (0, -10, 350);
		this.transform.FindChild ("Wall_Stone_P2").transform.localPosition = new Vector3 (0, -10, 350);
	}

}
