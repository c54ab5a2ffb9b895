/*
 * Steers the player ship by rolling it about its z axis, reading touch swipes or the gyro and
 * accelerometer depending on the controller type picked on the "Selected_Type" object. A double
 * tap starts a timed spin. Update starts it, FixedUpdate turns the ship and ends it, and
 * OnTriggerEnter lets a spinning ship break walls for points instead of taking damage. Score
 * thresholds checked in Update raise the path scroll speed, shorten the spin and invulnerability
 * times, and send bonus-stage, background and BGM messages to GameController. Hits cost coins and
 * give brief invulnerability; a hit with zero coins ends the game and shows the result screen.
 */
using UnityEngine;
using System.Collections;

public class PlayerMove : MonoBehaviour {

	//2015/1/13
	public GameObject st_prefab_fire;
	//2015/1/14
	public GameObject player_collider;
	//各画面
	public GameObject result;
	//各パス取得
	public GameObject path_bonus;
	/// <summary>
	/// Each path object carries a CameraPathAnimator; scroll_speed_change writes the same speed to
	/// all fifteen, and GameOver destroys all fifteen.
	/// </summary>
	public GameObject path_center1;
	public GameObject path_center3;
	public GameObject path_center4;
	public GameObject path_center5;
	public GameObject path_center7;
	public GameObject path_default;
	public GameObject path_left1;
	public GameObject path_left2;
	public GameObject path_right1;
	public GameObject path_right2;
	public GameObject path_under1;
	public GameObject path_under2;
	public GameObject path_up1;
	public GameObject path_up2;
	//回転フラグ
	public bool rolling_on;
	//フレームカウント
	private float rolling_cnt;
	//回転ルール
	public bool rolling_lock;
	//フレームカウント
	private float rolling_lock_cnt;
	//無敵判定ON/OFF
	public bool muteki_on;
	//無敵判定用カウント
	private float muteki_cnt;
	//爆発の演出
	public GameObject explosion_prefab;
	public GameObject damage_prefab;
	//星の演出
	public GameObject star_eff;
	public Camera star_camera;
	//星と通過点評価値
	private float combo_cnt;
	/// <summary>
	/// Running maximum of combo_cnt, refreshed in Update; combo_cnt itself drops to zero on a
	/// failed trap or game over.
	/// </summary>
	public float max_combo_cnt;
	private float no_star_combo;
	public float max_no_star_combo;
	public float score_point;	
	/// <summary>
	/// Gains one per Star and loses three per failed trap, floored at zero; a hit taken with zero
	/// coins calls GameOver instead of trap_failed.
	/// </summary>
	public int coin_point;
	//step別BGM
	private bool bgm2_play_on = false;
	private bool bgm3_play_on = false;
	private bool bgm4_play_on = false;
	//スピードアップ
	private bool step1_on = false;
	private bool step2_on = false;
	private bool step3_on = false;
	private bool step4_on = false;
	private bool step5_on = false;
	//BigStar
	public bool big_star_on = false;
	//BONUS_STAGE
	public bool bonus_stage_step1 = false;
	public bool bonus_stage_step2 = false;
	public bool bonus_stage_step3 = false;
	public bool bonus_stage_step4 = false;
	public bool bonus_stage_step5 = false;
	//ポースボタン
	private bool pause_on;
	//ゲームオーバー
	private bool game_over;
	//PCスワイプ操作
	private float pit_pc;
	//スワイプ操作
	private float pit_swipe;
	//センサー
	private float pit_sensor;
	//タッチ操作
	private Vector2 touchDeltaPosition;
	//モバイル操作モード
	private int mobile_control_mode;
	//加速度センサー
	public bool accelerate_on;

	//初期値
	public int scroll_speed = 50;	
	/// <summary>
	/// rolling_time counts FixedUpdate steps and rolling_angle is degrees per step, so the default
	/// spin is 50 × -14.4 = -720°, two full turns; every later step pair (40 × -18, 30 × -24, 20 ×
	/// -36) keeps -720°. rolling_time/100 is also the lock in seconds, e.g. 0.5 s by default.
	/// </summary>
	private float rolling_speed_swipe = 10f;
	private float rolling_angle = -14.4f;
	private float rolling_time = 50f;
	private float muteki_time = 2f;
	private float combo_bonus = 1.0f;
	private float add_point = 100f;
	
	/// <summary>
	/// Runs before Start, so the gyro is already on when sensor mode first reads
	/// rotationRateUnbiased.
	/// </summary>
	void Awake() {
		
		//2015/2/12 ジャイロ ON
		Input.gyro.enabled = true; 

	}

	/// <summary>
	/// controller_type 1 selects touch and 2 selects sensors; any other value leaves mode 0, where
	/// Update stops the audio every frame and no input turns the ship.
	/// </summary>
	void Start () {
		
		//2015/1/13
		st_prefab_fire.SetActive (false);
		//2015/1/14
		player_collider.GetComponent<Renderer> ().enabled = false;

		//2015/1/24
		if (GameObject.Find ("Selected_Type").GetComponent<Selected_Type> ().controller_type == 1) {
			mobile_control_mode = 1;
		//モバイル用加速センサー
		} else if (GameObject.Find ("Selected_Type").GetComponent<Selected_Type> ().controller_type == 2) {
			mobile_control_mode = 2;
		}
	}

	void Update () {

		// While big_star_on is set, the speed is forced to 300 and pushed to every path each
		// frame, overriding any speed step from the frame before.
		if (big_star_on == true) {
			scroll_speed = 300;
			scroll_speed_change();
		}

		//TOUCH操作
		if (mobile_control_mode == 1 && !pause_on && !game_over) {

			//2015/1/23
			if (Input.touchCount > 0) {

				// Only a moving first touch steers; on any other phase the pitch is set to zero,
				// which silences the sound without stopping the source.
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {

					Touch iPhoneInput = Input.GetTouch(0);
					touchDeltaPosition = FixTouchDelta(iPhoneInput);

					// x and y are summed, so right and up swipes turn the same way; sums within
					// ±1.5 are ignored, e.g. delta (3, -2) sums to 1 and does not turn the ship.
					if (Mathf.Abs(touchDeltaPosition.x + touchDeltaPosition.y) > 1.5f) {
						transform.Rotate(0f, 0f, (touchDeltaPosition.x + touchDeltaPosition.y) * rolling_speed_swipe * Time.deltaTime);

					}

					//2015/1/26 スワイプピッチ変更
					pit_swipe = Mathf.Clamp((touchDeltaPosition.x + touchDeltaPosition.y)*0.1f,0f,1f) + 1.0f;
					GetComponent<AudioSource>().pitch = pit_swipe;
					if(!GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Play();
					}

				} else {
					//2015/1/26 ピッチをゼロに
					GetComponent<AudioSource>().pitch = 0.0f;
				}

				//2015/1/28 ダブルタップで回転
				foreach(Touch touch in Input.touches){

					// Every touch is checked; a second tap beginning while the lock is off starts
					// a spin.
					bool my_touch_on = touch.phase == TouchPhase.Began;
					bool doubletap_on = touch.tapCount > 1;
					if (my_touch_on && doubletap_on && !rolling_lock) {

						// FixedUpdate picks this flag up on its next step and spins the ship.
						rolling_on = true;
						//2015/1/14 回転SE
						player_collider.GetComponent<rolling_SE>().SendMessage("rolling_se_play");
						//エフェクトON
						st_prefab_fire.SetActive (true);
					}

				}
				
			}
			//センサー操作
		} else if (mobile_control_mode == 2 && !pause_on && !game_over) {

			//横持ち
			transform.Rotate(0f, 0f, Input.gyro.rotationRateUnbiased.z * 360f * Time.deltaTime);

			//回転中は解除
			if(Mathf.Abs(Input.gyro.rotationRateUnbiased.z) > 0.0f){
				// Any nonzero gyro rate clears accelerometer steering, and nothing in this class
				// sets it true again; the field is public.
				accelerate_on = false;
			}

			if(accelerate_on){
				// Tilt turns the ship the opposite way, e.g. x = 0.5 gives -360° per second.
				transform.Rotate(0f, 0f, Input.acceleration.x * -720f * Time.deltaTime);
			}

			//センサー回転音
			if(!accelerate_on){
				// Rates below 0.05 count as still and set pitch to zero below; negative rates
				// clamp to pitch 1.
				if(Mathf.Abs(Input.gyro.rotationRateUnbiased.z) >= 0.05f){
					pit_sensor = Mathf.Clamp(Input.gyro.rotationRateUnbiased.z,0f,1f) + 1.0f;
					GetComponent<AudioSource>().pitch = pit_sensor;
					if(!GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Play();
					}
				}
			}
			
			if(!accelerate_on){
				if(Mathf.Abs(Input.gyro.rotationRateUnbiased.z) < 0.05f){
					GetComponent<AudioSource>().pitch = 0.0f;
				}
			}

			//加速度センサー回転音
			if(accelerate_on){
				if(Mathf.Abs(Input.acceleration.x) >= 0.05f){
					pit_sensor = Mathf.Clamp(Input.acceleration.x,0f,1f) + 1.0f;
					GetComponent<AudioSource>().pitch = pit_sensor;
					if(!GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Play();
					}
				}
			}
			
			if(accelerate_on){
				if(Mathf.Abs(Input.acceleration.x) < 0.05f){
					GetComponent<AudioSource>().pitch = 0.0f;
				}
			}

			//2015/1/28 ダブルタップで回転
			if (Input.touchCount > 0) {

				foreach(Touch touch in Input.touches){

					bool my_touch_on = touch.phase == TouchPhase.Began;
					bool doubletap_on = touch.tapCount > 1;
					if (my_touch_on && doubletap_on && !rolling_lock) {

						rolling_on = true;
						//2015/1/14 回転SE
						player_collider.GetComponent<rolling_SE>().SendMessage("rolling_se_play");
						//エフェクトON
						st_prefab_fire.SetActive (true);
					}
					
				}

			}

		} else {
			// Reached when paused, after game over, or when no control mode was set.
			GetComponent<AudioSource>().Stop();
		}

		//2015/1/23 回転ロック
		if (rolling_lock == true) {
			// The lock counts seconds, unlike the spin itself, which counts physics steps.
			rolling_lock_cnt += Time.deltaTime;
		}
		//2015/1/23
		if (rolling_lock_cnt > rolling_time/100) {
			// Spin re-enables after rolling_time/100 seconds: 0.5 s at the start, 0.2 s from the
			// top speed step.
			rolling_lock = false;
			rolling_lock_cnt = 0.0f;
		}

		//無敵判定
		if (muteki_on == true) {
			// Invulnerability lasts muteki_time seconds from the last failed trap.
			muteki_cnt += Time.deltaTime;
			if (muteki_cnt > muteki_time) {
				muteki_on = false;
				muteki_cnt = 0.0f;
			}
		}
		
		//2015/1/30 難易度調整 スピードアップ
		if (score_point >= 500 && score_point < 1000 && !step1_on && !rolling_on) {
			// Steps wait while a spin runs, so rolling_angle and rolling_time never change
			// mid-spin. Each range is bounded, so a score jumping from 400 to 1200 skips step 1
			// and applies step 2. Only steps 2, 4 and 5 change the spin values.
			scroll_speed = 70;
			scroll_speed_change();
			muteki_time = 1.6f;
			step1_on = true;
		} else if (score_point >= 1000 && score_point < 3000 && !step2_on && !rolling_on) {			
			scroll_speed = 100;
			scroll_speed_change();
			rolling_angle = -18.0f;
			rolling_time = 40f;
			muteki_time = 1.12f;
			step2_on = true;
		} else if (score_point >= 3000 && score_point < 5000 && !step3_on && !rolling_on) {
			scroll_speed = 130;
			scroll_speed_change();
			muteki_time = 0.96f;
			step3_on = true;
		} else if (score_point >= 5000 && score_point < 10000 && !step4_on && !rolling_on) {
			// Steps 4 and 5 also ask GameController to change the background.
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bg_change2");
			scroll_speed = 160;
			scroll_speed_change();
			rolling_angle = -24.0f;
			rolling_time = 30f;
			muteki_time = 0.8f;
			step4_on = true;
		} else if (score_point >= 10000 && !step5_on && !rolling_on) {
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bg_change3");
			scroll_speed = 200;
			rolling_angle = -36.0f;
			rolling_time = 20f;
			scroll_speed_change();
			muteki_time = 0.64f;
			step5_on = true;
		}


		// One else-if chain sends at most one bonus_stage per frame. Because lower flags are set
		// first, a score already at 60000 sends the 10000 message in one frame and the 50000
		// message in the next.
		if (score_point >= 10000 && !bonus_stage_step1){
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bonus_stage");
			bonus_stage_step1 = true;
		} else if (score_point >= 50000 && !bonus_stage_step2){
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bonus_stage");
			bonus_stage_step2 = true;
		} else if (score_point >= 100000 && !bonus_stage_step3){
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bonus_stage");
			bonus_stage_step3 = true;
		} else if (score_point >= 300000 && !bonus_stage_step4){
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bonus_stage");
			bonus_stage_step4 = true;
		} else if (score_point >= 500000 && !bonus_stage_step5){
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bonus_stage");
			bonus_stage_step5 = true;
		}


		//2015/1/30 step_bgm
		if (score_point >= 1000 && bgm2_play_on == false) {
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bgm2_play");
			bgm2_play_on = true;
		} else if (score_point >= 5000 && bgm3_play_on == false) {
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bgm3_play");
			bgm3_play_on = true;
		} else if (score_point >= 10000 && bgm4_play_on == false) {
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("bgm4_play");
			bgm4_play_on = true;
		}

		// Both maxima are sampled here every frame rather than where the counters change.
		if (max_combo_cnt <= combo_cnt) {
			max_combo_cnt = combo_cnt;
		}

		if (max_no_star_combo <= no_star_combo) {
			max_no_star_combo = no_star_combo;
		}

	}

	//2015/1/22
	public static Vector2 FixTouchDelta (Touch aT)
	{
		// Scales the touch delta by frame time over the touch's own time, e.g. 0.016 / 0.032
		// halves it. A zero touch time gives Infinity or NaN, which falls back to factor 1.
		var f = Time.deltaTime / aT.deltaTime;
		if (float.IsNaN(f) || float.IsInfinity(f))
			f = 1;
		return aT.deltaPosition * f;
	}

	//自転バク修正
	void FixedUpdate(){

		// The spin advances in fixed steps, so its length is rolling_time × the fixed timestep and
		// does not depend on frame rate.
		if (rolling_on) {
			rolling_cnt ++;
			//2015/1/14 フレーム単位でスピン
			transform.Rotate(0f,0f,rolling_angle);			
		}

		// Ending the spin snaps the ship back to local zero position and rotation, hides the fire
		// effect and starts the lock that Update times.
		if (rolling_cnt >= rolling_time) {
			//2015/2/1 スピン終了、位置と回転をリセット
			transform.localPosition = new Vector3(0f, 0f, 0f);
			transform.localRotation = Quaternion.Euler(0f, 0f, 0f); 
			
			st_prefab_fire.SetActive (false);
			rolling_on = false;
			rolling_cnt = 0f;
			rolling_lock = true;
		}
	}
	
	void Player_Eff_On(){
		st_prefab_fire.SetActive (true);
	}

	/// <summary>
	/// Only the step flags are cleared; scroll_speed, rolling_angle, rolling_time and muteki_time
	/// keep their last values until a threshold applies a step again.
	/// </summary>
	void Player_Eff_Off(){
		st_prefab_fire.SetActive (false);

		//2015/2/1 リスポーン時にステップ情報リセット
		step1_on = false;
		step2_on = false;
		step3_on = false;
		step4_on = false;
		step5_on = false;
	}

	//2015/1/30 Speed_Up
	void scroll_speed_change(){

		//全パスの速度を変更
		path_bonus.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		// pathSpeed gets the int scroll_speed; callers set scroll_speed before calling.
		path_default.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_center1.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_center3.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_center4.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_center5.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_center7.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_left1.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_left2.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_right1.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_right2.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_under1.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_under2.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_up1.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;
		path_up2.GetComponent<CameraPathAnimator>().pathSpeed = scroll_speed;

	}

	/// <summary>
	/// add_score receives the running total, not the increment, so the display always shows
	/// score_point.
	/// </summary>
	public void ufo_clear(float score_ufo){
		score_point += score_ufo;
		GameObject.Find("Text_ScorePoint").GetComponent<Text_Score> ().add_score (score_point);
	}
	
	//2015/1/14
	void trap_clear(){

		//2015/2/8 アイテムSE
		GameObject.Find ("Text_Combo1").GetComponent<Text_Combo> ().SendMessage ("score_se_play");

		//2015/2/3 コンボ
		combo_cnt++;
		// combo_cnt is incremented first, so the first clear pays 1.0× and the second 1.2×; e.g. a
		// 12th clear pays 1.5 × 100 = 150.
		if (combo_cnt < 2) {
			combo_bonus = 1.0f;
		} else if (combo_cnt >= 2 && combo_cnt < 5) {
			combo_bonus = 1.2f;
		} else if (combo_cnt >= 5 && combo_cnt < 10) {
			combo_bonus = 1.3f;
		} else if (combo_cnt >= 10 && combo_cnt < 20) {
			combo_bonus = 1.5f;
		} else if (combo_cnt >= 20 && combo_cnt < 30) {
			combo_bonus = 2.0f;
		} else if (combo_cnt >= 30 && combo_cnt < 50) {
			combo_bonus = 2.5f;
		} else if (combo_cnt >= 50) {
			combo_bonus = 3.0f;
		}

		score_point += add_point * combo_bonus;
		GameObject.Find("Text_ScorePoint").GetComponent<Text_Score> ().add_score (score_point);

		//2015/2/3 コンボテキスト表示
		if (combo_cnt >= 2) {
			// Combo text shows from the second clear in a row; the score pop shows only this
			// clear's points.
			GameObject.Find ("Text_Combo1").GetComponent<Text_Combo> ().text_combo_on(combo_cnt);
			GameObject.Find ("Text_Combo2").GetComponent<Text_Combo2> ().text_combo_on2(combo_bonus);
		}

		//2015/1/15 スコアポップ
		GameObject.Find ("Text_Score_Pop").GetComponent<Text_Score_Pop> ().score_pop(add_point*combo_bonus);

		//2015/2/2 コイン所持ゼロなら NoStarテキストを流す
		if (coin_point == 0) {
			// Counts clears made while holding no coins.
			no_star_combo ++;
			GameObject.Find ("Text_NoStar1").GetComponent<Text_NoStar> ().SendMessage("text_nostar_on");
			GameObject.Find ("Text_NoStar2").GetComponent<Text_NoStar2> ().SendMessage("text_nostar_on2");
		}

	}

	/// <summary>
	/// Starts invulnerability and resets the combo. combo_bonus keeps its last value until the next
	/// clear recomputes it, and that value is what text_combo_off2 receives.
	/// </summary>
	void trap_failed(){

		//2015/2/17 無敵ON
		muteki_on = true;

		// Hitting with 2 coins gives -1, which the check below raises to 0, so the next hit calls
		// GameOver.
		combo_cnt = 0f;
		GameObject.Find ("Text_Combo1").GetComponent<Text_Combo> ().text_combo_off(combo_cnt);
		GameObject.Find ("Text_Combo2").GetComponent<Text_Combo2> ().text_combo_off2(combo_bonus);

		//2015/2/1 Coin -3
		coin_point -= 3;

		//2015/2/1 コインポイントがマイナスにならないようにする
		if (coin_point <= 0){
			coin_point = 0;
		}

		GameObject.Find ("Text_Star_Minus").GetComponent<Text_Star_Minus> ().SendMessage ("star_minus");
		GameObject.Find ("Text_CoinPoint").GetComponent<Text_Coin> ().SendMessage ("Coin_Damage");

		//音
		GameObject.Find ("Target").GetComponent<Audio_SE> ().SendMessage ("SE_3_Play");
		
		GameObject damage_exp = (GameObject)Instantiate (damage_prefab);
		damage_exp.transform.position = transform.position;
		// The damage effect is removed after 1.5 seconds.
		Destroy(damage_exp,1.5f);

		//揺らす
		iTween.ShakePosition(this.gameObject, iTween.Hash("x",-3, "time",0.7f));
		// The coroutine is started by name, so renaming Shake breaks this call silently.
		StartCoroutine ("Shake");
	}

	//揺らす
	IEnumerator Shake(){
		// Shake lasts 0.625 × muteki_time, e.g. 1.25 s at 2 s and 0.4 s at 0.64 s, then the ship
		// snaps back to local zero.
		yield return new WaitForSeconds(muteki_time*0.625f);
		iTween.Stop(this.gameObject);
		transform.localPosition = new Vector3(0f, 0f, 0f);
		transform.localRotation = Quaternion.Euler(0f, 0f, 0f); 
	}

	/// <summary>
	/// "Finish" hits always hurt unless invulnerable; "Respawn" walls break while spinning or under
	/// big star and hurt otherwise; "Add_Point" scores unless invulnerable; "Star" always adds a
	/// coin.
	/// </summary>
	void OnTriggerEnter(Collider other){

		//2015/1/12 当たり判定
		if (other.gameObject.tag == "Finish" && coin_point > 0 && !muteki_on) {
			trap_failed();
		}else if(other.gameObject.tag == "Finish" && coin_point == 0 && !muteki_on){
			GameOver();
		}

		//2015/1/14 回転中の当たり判定
		if (other.gameObject.tag == "Respawn") {

			//BigStar中の挙動
			if(rolling_on == true || big_star_on == true){

				// This branch does not check muteki_on, so a spin breaks walls and scores even
				// while invulnerable.
				trap_clear();
				
				//2015/1/13 破壊音
				GameObject.Find ("Target").GetComponent<Audio_SE>().SendMessage("SE_4_Play");
				
				//2015/1/12 壁を非表示
				other.gameObject.transform.FindChild ("Wall_Stone_Parts").GetComponent<MeshRenderer> ().enabled = false;
				
				//破片の位置
				GameObject.Find ("Broken_Stones").transform.position = other.gameObject.transform.position;
				// The shared fragment object is moved onto this wall before Break_On is sent.
				GameObject.Find ("Break_Cube").GetComponent<Break_Stones> ().SendMessage ("Break_On");
				
				GameObject explosion = (GameObject)Instantiate (explosion_prefab);
				explosion.transform.position = other.transform.position;
				Destroy(explosion,1.5f);
				
				//2015/1/24 破片の爆発
				other.gameObject.transform.FindChild ("Wall_Stone_Parts").GetComponent<Explosion_Stone>().SendMessage("Explosion");
			}
		} 

		//2015/2/17 回転していない時の当たり判定
		if (other.gameObject.tag == "Respawn" && rolling_on == false && big_star_on == false && coin_point > 0 && !muteki_on) {
			// Same rule as for "Finish": lose coins while holding any, end the game at zero.
			trap_failed();
		} else if (other.gameObject.tag == "Respawn" && rolling_on == false && big_star_on == false && coin_point == 0 && !muteki_on){
			GameOver();
		}
		
		//2015/1/12 通過点
		if (other.gameObject.tag == "Add_Point" && !muteki_on) {
			// Passing a checkpoint scores through the same combo path as breaking a wall.
			trap_clear();
		}		
		
		//2015/1/15 スターゲット 
		if (other.gameObject.tag == "Star") {
			
			//エフ位置
			var message_star_pos = other.transform.localPosition;
			// The effect is placed at the star's local x and y at depth 30, then turned about the
			// world origin by the star's parent z angle.
			message_star_pos.z = 30f;
			
			//エフ発生
			GameObject shine_star = (GameObject)Instantiate (star_eff);
			shine_star.transform.localPosition = message_star_pos;
			
			//エフ回転
			shine_star.transform.RotateAround (Vector3.zero, Vector3.forward, other.transform.parent.eulerAngles.z);
			
			shine_star.layer = 1;
			Destroy (shine_star,0.5f);
			
			//Coin_Plus
			GameObject.Find ("Text_Star_Plus").GetComponent<Text_Star_Plus> ().SendMessage ("star_plus");
			
			//星削除 2015/2/28
			other.gameObject.GetComponent<Star_Around> ().SendMessage ("StarDestroy");
			
			//コインポイント 2015/2/1 Pointアップ
			coin_point ++;	
			// The coin display is told to add one; it reads no count from here.
			GameObject.Find ("Text_CoinPoint").GetComponent<Text_Coin> ().SendMessage ("add_coin");
			
			//音
			GameObject.Find ("Target").GetComponent<Audio_SE> ().SendMessage ("SE_1_Play");
			
		}
	}


	/// <summary>
	/// Pause only blocks the input branches in Update; the lock, invulnerability and speed-step
	/// checks keep running.
	/// </summary>
	void PauseOn(){
		pause_on = true;
	}

	void PauseOff(){
		pause_on = false;
	}

	//2015/1/13
	void GameOver(){
		//2015/2/5 ゲームオーバー
		game_over = true;

		// game_over makes Update stop this object's sound each frame; this line stops the camera's
		// audio.
		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Stop ();
		//2015/2/4 コンボテキストOFF
		combo_cnt = 0f;
		GameObject.Find ("Text_Combo1").GetComponent<Text_Combo> ().text_combo_off(combo_cnt);
		GameObject.Find ("Text_Combo2").GetComponent<Text_Combo2> ().text_combo_off2(combo_bonus);

		//2015/2/6 ポーズボタンOFF
		GameObject.Find ("PauseButton").GetComponent<PauseButton> ().SendMessage ("pause_gui_off");

		GameObject.Find ("Target").GetComponent<Audio_SE> ().SendMessage ("SE_2_Play");

		// The final explosion uses the ship's position and rotation.
		Instantiate(explosion_prefab,transform.position,transform.rotation);

		//自機はオフ
		GameObject.Find("Plane4").SetActive(false);
		// GameObject.Find only finds active objects, so these lookups need the ship parts still
		// active when GameOver runs.
		player_collider.SetActive(false);
		//2015/1/13 エフェクトOFF
		GameObject.Find("Fire_L").SetActive(false);
		GameObject.Find("Fire_R").SetActive(false);
		//2015/2/21 ジェットOFF
		GameObject.Find("Jet_Eff_L").SetActive(false);
		GameObject.Find("Jet_Eff_R").SetActive(false);

		//各パス削除
		Destroy(path_bonus);
		// Removing the paths stops the scrolling.
		Destroy(path_center1);
		Destroy(path_center3);
		Destroy(path_center4);
		Destroy(path_center5);
		Destroy(path_center7);
		Destroy(path_default);
		Destroy(path_left1);
		Destroy(path_left2);
		Destroy(path_right1);
		Destroy(path_right2);
		Destroy(path_under1);
		Destroy(path_under2);
		Destroy(path_up1);
		Destroy(path_up2);

		// The result screen appears two seconds after the explosion.
		StartCoroutine (go_title (2f));

	}

	//2015/1/13
	IEnumerator go_title(float time){
		// GameController's audio stops only after the delay, just before the result prefab is
		// created.
		yield return new WaitForSeconds(time);
		GameObject.Find ("GameController").GetComponent<AudioSource> ().Stop ();
		Instantiate (result);

	}


}
