/*
 * Holds the coin count and shows it with at least two digits, so 7 appears as "07".
 */
using UnityEngine;
using System.Collections;//コルーチンで必須！！
public class Text_Coin : MonoBehaviour {

	public int coin_point_text;

	private bool coin_damage_on;
	private int coin_damage_cnt;

	// Use this for initialization
	void Start () {
		coin_point_text = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Coin_Damage takes one coin per frame for three frames and clamps the count at zero, so 5
		// becomes 2 and 2 becomes 0.
		if (coin_damage_on == true) {
			coin_point_text += -1;
			coin_damage_cnt += 1;
		}
		if (coin_damage_cnt >= 3) {
			coin_damage_on = false;
			coin_damage_cnt = 0;
		}
		if (coin_point_text <= 0) {
			coin_point_text = 0;
		}
		this.GetComponent<GUIText>().text = coin_point_text.ToString ("D2");
	}

	void Coin_Damage(){
		coin_damage_on = true;
	}

	void add_coin(){
		coin_point_text += 1;
	}
}
