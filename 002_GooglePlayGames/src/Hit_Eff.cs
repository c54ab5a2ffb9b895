/*
 * On a UFO hit, credits the bonus to the player and shows a bonus text and a hit effect at the
 * touch point as seen by sub_camera, then plays a sound. Update lifts the text and removes it
 * after a second.
 */
using UnityEngine;

public class Hit_Eff : MonoBehaviour {
	public Camera sub_camera; //ゲーム画面内だけ取るためのカメラ。
	public GameObject ufo_hit_eff;
	public GameObject text_ufo_score;
	GameObject text_ufo_prefab;
	bool text_ufo_on = false;
	float text_ufo_cnt = 0;

	void Start () {

	}

	void Update () {
		if(text_ufo_on){
			text_ufo_prefab.transform.Translate (0, 0.1f*Time.deltaTime, 0);
			text_ufo_cnt += Time.deltaTime;
		}
		// At 0.1 units per second, the text rises about 0.1 during its one-second life.
		if(text_ufo_cnt > 1){
			Destroy (text_ufo_prefab);
			text_ufo_on = false;
			text_ufo_cnt = 0;
		}
	}

	//UFOへのヒット時のスコア表示やエフェクトを出す。
	public void ufo_score_pop(float ufo_score_memory){

		//ボーナスカウント入れる。
		GameObject.Find("Player").GetComponent<PlayerMove>().ufo_clear(ufo_score_memory);

		//ボーナスポイント表示
		if(text_ufo_on) Destroy (text_ufo_prefab);
		text_ufo_prefab = Instantiate (text_ufo_score);
		// ScreenToViewportPoint gives 0–1 coordinates, the space GUIText positions use.
		text_ufo_prefab.transform.position = sub_camera.ScreenToViewportPoint(Input.mousePosition);
		text_ufo_prefab.layer = 1;
		text_ufo_prefab.GetComponent<GUIText>().text = "Get Bonus +" + ufo_score_memory.ToString(); //表示させてるが、これでテキストを繋げるのは無理がある
		text_ufo_on = true;
		text_ufo_cnt = 0;

		//エフェクト
		Vector3 point = Input.mousePosition;
		point.z = 10; //カメラからの距離 
		Vector3 pos = sub_camera.ScreenToWorldPoint (point);
		GameObject hit_eff = Instantiate (ufo_hit_eff);
		hit_eff.transform.position = pos;
		hit_eff.layer = 1;
		Destroy (hit_eff, 3);

		//sound
		if( !GetComponent<AudioSource> ().isPlaying ){
			GetComponent<AudioSource> ().Play();
		}
	}
}
