/*
 * A one-position version of the wall trap, run through SendMessage. It activates both P2 walls,
 * tweens each over one second to a random local z angle from 0 to 359, then hides one at random so
 * exactly one stays. Star_P1_Center then gets a random extra turn.
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class St_Make_Trap_Short : MonoBehaviour {//how to use 「    this.gameObject.SendMessage ("st_make_trap");」

	private int wall_select;
	private GameObject wall_stone_p2;
	private GameObject wall_gold_p2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void st_make_trap_short(){
		wall_stone_p2 = this.transform.FindChild ("Wall_Stone_P2").gameObject;
		wall_gold_p2 = this.transform.FindChild ("Wall_Gold_P2").gameObject;

		wall_stone_p2.SetActive (true);
		iTween.RotateTo (wall_stone_p2,iTween.Hash(//もっとも一般的なスクリプトの書き方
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

		wall_select = Random.Range (0, 2);
		if (wall_select == 0) {
			wall_stone_p2.SetActive (false);
		} else {
			wall_gold_p2.SetActive (false);
		}

		this.transform.FindChild ("Star_P1_Center").GetComponent<Star_Center> ().SendMessage ("star_reset");

	}
}
