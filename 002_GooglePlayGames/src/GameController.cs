/*
 * Builds an endless course out of stage pieces. Partway through each camera path, a message
 * reaches this object, which moves its own transform by an offset tied to that path and rolls the
 * next piece to show there. When the path ends, another message stops it, hides the piece just
 * finished and starts the path that belongs to the new piece. pre_change holds the piece being
 * flown through and st_change holds the piece queued next; they are swapped only in st_delete.
 * Music, sky and bonus requests arrive as messages: music switches at once, while the sky and
 * bonus requests set flags that are applied at the next suitable point.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	/// <summary>
	/// default1 is the starting piece shown at the origin. default2 is the rest piece placed
	/// whenever the roll repeats the current piece.
	/// </summary>
	public GameObject st_prefab_default1; //デフォルト用
	public GameObject st_prefab_default2; //デフォルト用

	public GameObject st_prefab_center1;
	public GameObject st_prefab_center2;
	public GameObject st_prefab_center3;
	public GameObject st_prefab_center4;
	public GameObject st_prefab_center5;
	public GameObject st_prefab_center6;
	public GameObject st_prefab_center7;

	public GameObject st_prefab_left1;
	public GameObject st_prefab_left2;
	public GameObject st_prefab_left3;

	public GameObject st_prefab_right1;
	public GameObject st_prefab_right2;
	public GameObject st_prefab_right3;

	public GameObject st_prefab_under1;
	public GameObject st_prefab_under2;
	public GameObject st_prefab_under3;
	
	public GameObject st_prefab_up1;
	public GameObject st_prefab_up2;
	public GameObject st_prefab_up3;

	public GameObject st_prefab_bonus;

	/// <summary>
	/// Number of the piece queued next: 0–18 for the random pieces, 100 for the rest piece, 777 for
	/// the bonus piece.
	/// </summary>
	public int st_change; //ステージ部品の入れ替えに使う
	/// <summary>
	/// Piece currently being flown through. It starts at 100, which matches no roll, so the first
	/// roll can never count as a repeat.
	/// </summary>
	public int pre_change;//一つ前のステージ部品（1回の開始時に前回と同様の処理を呼び出さないようにするのに使う

	/// <summary>
	/// Pending sky change requests, cleared by Update once applied.
	/// </summary>
	public bool bg_change2_on;
	public bool bg_change3_on;
	public bool change_sky_on;

	/// <summary>
	/// When set, the next roll is replaced by the bonus piece; st_select clears it.
	/// </summary>
	public bool bonus_stage_on;

	public AudioClip main_bgm1;
	public AudioClip main_bgm2;
	public AudioClip main_bgm3;
	public AudioClip main_bgm4;

	// 初期化処理
	void Start () {

		//ステージ開始時点で広告は消す
		GameObject.Find ("NendAdIcon1").SendMessage ("Hide");

		//最初のストーリー用デフォルトステージを作る（ここではスタート位置の場所を作るだけ）
		st_prefab_default1.SetActive(true);
		st_prefab_default1.transform.position = new Vector3 (0f, 0f, 0f);

		//初期化
		st_change = 0;
		pre_change = 100;

		//BGM
		GetComponent<AudioSource>().clip = main_bgm1;
		GetComponent<AudioSource>().Play();
	}

	//スキーボックス変更
	void Update (){

		// A sky change is applied only while the piece being flown is 0, 5, 7, 9 or 12, so a
		// request may wait several pieces. Because of the else-if, a pending change2 is applied
		// before change3 is considered, at most one per frame.
		if (bg_change2_on){
			if (pre_change == 0 || pre_change == 5 || pre_change == 7 || pre_change == 9 || pre_change == 12){
				GameObject.Find("Main Camera").GetComponent<SkyBox_Change>().SendMessage("skybox_change2");
				bg_change2_on = false;
			}
		}else if (bg_change3_on){
			if (pre_change == 0 || pre_change == 5 || pre_change == 7 || pre_change == 9 || pre_change == 12){
				GameObject.Find ("Main Camera").GetComponent<SkyBox_Change> ().SendMessage ("skybox_change3");
				bg_change3_on = false;
			}
		}
	}

	//①Path_Bonus (SendMessageで使う用）
	void st_make_from_path_bonus(){
		// Each st_make_from_path_* handler is sent mid-run by its path. Translate works in this
		// object's local axes, so left1's (-300,0,300) places the next piece 300 to the left and
		// 300 ahead of the current one. The bonus path advances 3000, ten times the default 300.
		transform.Translate (0,0,3000);
		st_select ();
	}

	//①Path_Default (SendMessageで使う用）
	void st_make_from_path_default(){
		transform.Translate (0,0,300);
		st_select ();
	}

	//②Path_center1 (SendMessageで使う用）
	void st_make_from_path_center1(){
		transform.Translate (0, 0, 600);
		st_select ();
	}
		

	//③Path_center3（SendMessageで使う用）
	void st_make_from_path_center3(){
		transform.Translate (0, 0, 600);
		st_select ();
	}

	//④Path_center4（SendMessageで使う用）
	void st_make_from_path_center4(){
		transform.Translate (0, 0, 600);
		st_select ();
	}

	//⑤Path_center5（SendMessageで使う用）
	void st_make_from_path_center5(){
		transform.Translate (0, 0, 600);
		st_select ();
	}

	//⑦Path_center7（SendMessageで使う用）
	void st_make_from_path_center7(){
		transform.Translate (0, 0, 600);
		st_select ();
	}

	//⑨Path_Under1（SendMessageで使う用）
	void st_make_from_path_under1(){
		// Under1 drops 300 and moves 450 ahead; under2 below also shifts 300 left.
		transform.Translate (0, -300, 450);
		st_select ();
	}

	//⑪Path_Under2（SendMessageで使う用）
	void st_make_from_path_under2(){
		transform.Translate (-300, -250, 700);
		st_select ();
	}

	//⑦Path_Right1（SendMessageで使う用）
	void st_make_from_path_right1(){
		transform.Translate (300, 0, 300);
		st_select ();
	}

	//⑧Path_Right2（SendMessageで使う用）
	void st_make_from_path_right2(){
		transform.Translate (300, 0, 500);
		st_select ();
	}
		
	//⑤Path_Left1（SendMessageで使う用）
	void st_make_from_path_left1(){
		transform.Translate (-300, 0, 300);
		st_select ();
	}

	//⑥Path_Left2（SendMessageで使う用）
	void st_make_from_path_left2(){
		transform.Translate (-300, 0, 500);
		st_select ();
	}

	//⑫Path_Up1（SendMessageで使う用）
	void st_make_from_path_up1(){
		transform.Translate (0, 300, 400);
		st_select ();
	}

	//⑬Path_Up2（SendMessageで使う用）
	void st_make_from_path_up2(){
		transform.Translate (0, 100, 500);
		st_select ();
	}

	//ステージ部品の出現比率を決める
	void st_select(){

		// ボーナスステージの場合、また別のを出すのでそれのフラグをOFFに
		if(bonus_stage_on){
			// 777 lies outside 0–18, so only the bonus branch at the end can match. If the current
			// piece is also the bonus, the repeat rule below puts the rest piece there instead,
			// and the flag is already cleared, so the bonus is not retried.
			st_change = 777;
			bonus_stage_on = false;
		}else{
			//それ以外は出現比率考慮でランダムに出す
			st_change = Random.Range (0, 19);
		}

		//center1
		if(st_change == 0 && st_change != pre_change){
			st_prefab_center1.SetActive (true);
			st_prefab_center1.transform.position = transform.position;		
			// SetActive comes first because GameObject.Find only returns active objects, so the
			// trap script can then be reached by its object name.
			GameObject.Find("Stage_Center1").GetComponent<St_Make_Trap>().SendMessage("st_make_trap");
		}
		//center2
		if(st_change == 1 && st_change != pre_change){
			st_prefab_center2.SetActive (true);
			st_prefab_center2.transform.position = transform.position;	
			GameObject.Find("Stage_Center2").GetComponent<St_Make_Trap>().SendMessage("st_make_trap");
		}
		//center3 （リンク集合加える）
		if(st_change == 2 && st_change != pre_change){
			st_prefab_center3.SetActive (true);
			st_prefab_center3.transform.position = transform.position;		
			// Center3–5 reset their stars through a separate *_Trap_On object rather than through
			// St_Make_Trap.
			GameObject.Find ("Center3_Trap_On").GetComponent<Center3_Trap_On> ().SendMessage ("center3_star_reset");
		}
		//center4（リンク集合減らす）
		if(st_change == 3 && st_change != pre_change){
			st_prefab_center4.SetActive (true);
			st_prefab_center4.transform.position = transform.position;	
			GameObject.Find ("Center4_Trap_On").GetComponent<Center4_Trap_On> ().SendMessage ("center4_star_reset");
		}
		//center5（リンク集合増やす）
		if(st_change == 4 && st_change != pre_change){
			st_prefab_center5.SetActive (true);
			st_prefab_center5.transform.position = transform.position;	
			GameObject.Find ("Center5_Trap_On").GetComponent<Center5_Trap_On> ().SendMessage ("center5_star_reset");
		}
		//center6
		if(st_change == 17 && st_change != pre_change){
			// Center6 and center7 get no setup message here; center7's trap is reset in st_delete.
			st_prefab_center6.SetActive (true);
			st_prefab_center6.transform.position = transform.position;	
		}
		//center7
		if(st_change == 18 && st_change != pre_change){
			st_prefab_center7.SetActive (true);
			st_prefab_center7.transform.position = transform.position;	
		}

		//left1
		if(st_change == 5 && st_change != pre_change){
			st_prefab_left1.SetActive (true);
			st_prefab_left1.transform.position = transform.position;	
			// Pieces 5–8 and 12–14 use the short trap setup; left3, right3 and the under pieces
			// use the full one.
			GameObject.Find ("Stage_Left1").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//left2
		if(st_change == 6 && st_change != pre_change){
			st_prefab_left2.SetActive (true);
			st_prefab_left2.transform.position = transform.position;	
			GameObject.Find ("Stage_Left2").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//left3
		if(st_change == 16 && st_change != pre_change){
			st_prefab_left3.SetActive (true);
			st_prefab_left3.transform.position = transform.position;	
			GameObject.Find("Stage_Left3").GetComponent<St_Make_Trap>().SendMessage("st_make_trap");
		}

		//right1
		if(st_change == 7 && st_change != pre_change){
			st_prefab_right1.SetActive (true);
			st_prefab_right1.transform.position = transform.position;	
			GameObject.Find ("Stage_Right1").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//right2
		if(st_change == 8 && st_change != pre_change){
			st_prefab_right2.SetActive (true);
			st_prefab_right2.transform.position = transform.position;	
			GameObject.Find ("Stage_Right2").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//right3
		if(st_change == 15 && st_change != pre_change){
			st_prefab_right3.SetActive (true);
			st_prefab_right3.transform.position = transform.position;	
			GameObject.Find("Stage_Right3").GetComponent<St_Make_Trap>().SendMessage("st_make_trap");
		}

		//under1
		if(st_change == 9 && st_change != pre_change){
			st_prefab_under1.SetActive (true);
			st_prefab_under1.transform.position = transform.position;	
			GameObject.Find ("Stage_Under1").GetComponent<St_Make_Trap> ().SendMessage ("st_make_trap");
		}
		//under2
		if(st_change == 10 && st_change != pre_change){
			st_prefab_under2.SetActive (true);
			st_prefab_under2.transform.position = transform.position;
			GameObject.Find ("Stage_Under2").GetComponent<St_Make_Trap>().SendMessage("st_make_trap");
		}
		//under3
		if(st_change == 11 && st_change != pre_change){
			st_prefab_under3.SetActive (true);
			st_prefab_under3.transform.position = transform.position;	
			GameObject.Find ("Stage_Under3").GetComponent<St_Make_Trap> ().SendMessage ("st_make_trap");
		}
		//up1
		if(st_change == 12 && st_change != pre_change){
			st_prefab_up1.SetActive (true);
			st_prefab_up1.transform.position = transform.position;	
			GameObject.Find ("Stage_Up1").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//up2
		if(st_change == 13 && st_change != pre_change){
			st_prefab_up2.SetActive (true);
			st_prefab_up2.transform.position = transform.position;	
			GameObject.Find ("Stage_Up2").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}
		//up3
		if(st_change == 14 && st_change != pre_change){
			st_prefab_up3.SetActive (true);
			st_prefab_up3.transform.position = transform.position;	
			GameObject.Find ("Stage_Up3").GetComponent<St_Make_Trap_Short> ().SendMessage ("st_make_trap_short");
		}

		//デフォルトステージ時休息する。
		//ここではデフォルトステージ作らずに、トラブル回避とステージ部品の追加ができるようST_changeにデフォルトステージ用の数字を入れないようにしてる。
		if (st_change == pre_change){ 
			st_change = 100; //ステージ部品の番号に入らない調整時だけの番号

			st_prefab_default2.SetActive (true);
			st_prefab_default2.transform.position = transform.position;
			GameObject.Find("UFO_Controll").GetComponent<UFO_Move>().SendMessage("UFO_Trigger");
		}

		//Make Bonus Stage
		if(st_change == 777 && st_change != pre_change){
			st_prefab_bonus.SetActive (true);
			st_prefab_bonus.transform.position = transform.position;	
		}
	}

	//① Path_Bonus
	void Dell_Path_Bonus(){
		// Each Dell_Path_* is sent when its path finishes. It stops that path, hides the finished
		// piece and starts the next path. st_delete promotes st_change to pre_change, so from then
		// on the new piece counts as current for the next roll and for Update's sky check.
		GameObject.Find ("Path_Bonus").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete();
		path_select();
	}

	//① Path_Default
	void Dell_Path_Default(){
		GameObject.Find ("Path_Default").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();

	}

	//② Path_center1
	void Dell_Path_Center1(){
		GameObject.Find ("Path_Center1").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}
		
	//③ Path_center3
	void Dell_Path_Center3(){
		GameObject.Find ("Path_Center3").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ④Path_center4
	void Dell_Path_Center4(){
		GameObject.Find ("Path_Center4").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑤Path_center5
	void Dell_Path_Center5(){
		GameObject.Find ("Path_Center5").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑦Path_center7
	void Dell_Path_Center7(){
		GameObject.Find ("Path_Center7").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}
		
	// ⑤Path_Left1
	void Dell_Path_Left1(){
		GameObject.Find ("Path_Left1").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑥Path_Left2
	void Dell_Path_Left2(){
		GameObject.Find ("Path_Left2").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}
		
	// ⑦Path_Right1
	void Dell_Path_Right1(){
		GameObject.Find ("Path_Right1").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑧Path_Right2
	void Dell_Path_Right2(){
		GameObject.Find ("Path_Right2").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}
		
	// ⑨Path_Under1
	void Dell_Path_Under1(){
		GameObject.Find ("Path_Under1").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑪Path_Under2
	void Dell_Path_Under2(){
		GameObject.Find ("Path_Under2").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}
		
	// ⑫Path_Up1
	void Dell_Path_Up1(){
		GameObject.Find ("Path_Up1").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	// ⑬Path_Up2
	void Dell_Path_Up2(){
		GameObject.Find ("Path_Up2").GetComponent<CameraPathAnimator>().SendMessage("Stop");
		st_delete ();
		path_select ();
	}

	//パス終了からの削除
	void st_delete(){

		//デフォルト用
		if(st_prefab_default1.activeSelf){
			st_prefab_default1.SetActive (false);
		}

		//center1
		if(pre_change == 0){
			GameObject.Find ("Stage_Center1").GetComponent<St_Make_Trap>().SendMessage("st_reset_trap_center1_2");
			st_prefab_center1.SetActive (false);
		}
		//center2
		if(pre_change == 1){
			GameObject.Find ("Stage_Center2").GetComponent<St_Make_Trap>().SendMessage("st_reset_trap_center1_2");
			st_prefab_center2.SetActive (false);
		}
		//center3
		if(pre_change == 2){
			GameObject.Find ("Center3_Trap_On").GetComponent<Center3_Trap_On> ().SendMessage ("st_reset_trap_center3");
			st_prefab_center3.SetActive (false);
		}
		//center4
		if(pre_change == 3){
			GameObject.Find ("Center4_Trap_On").GetComponent<Center4_Trap_On> ().SendMessage ("st_reset_trap_center4");
			st_prefab_center4.SetActive (false);
		}
		//center5
		if(pre_change == 4){
			GameObject.Find ("Center5_Trap_On").GetComponent<Center5_Trap_On> ().SendMessage ("st_reset_trap_center5");
			st_prefab_center5.SetActive (false);
		}
		//center6
		if(pre_change == 17){
			st_prefab_center6.SetActive (false);
		}
		//center7
		if(pre_change == 18){
			GameObject.Find ("Center7_Trap_On").GetComponent<Center7_Trap_On> ().SendMessage ("stage7_trap_reset");
			st_prefab_center7.SetActive (false);
		}

		//left1
		if(pre_change == 5){
			st_prefab_left1.SetActive (false);
		}
		//left2
		if(pre_change == 6){
			st_prefab_left2.SetActive (false);
		}
		//left3
		if(pre_change == 16){
			st_prefab_left3.SetActive (false);
		}

		//right1
		if(pre_change == 7){
			st_prefab_right1.SetActive (false);
		}
		//right2
		if(pre_change == 8){
			st_prefab_right2.SetActive (false);
		}
		//right3
		if(pre_change == 15){
			st_prefab_right3.SetActive (false);
		}

		//under1
		if(pre_change == 9){
			st_prefab_under1.SetActive (false);
		}
		//under2
		if(pre_change == 10){
			st_prefab_under2.SetActive (false);
		}
		//under3
		if(pre_change == 11){
			st_prefab_under3.SetActive (false);
		}

		//up1
		if(pre_change == 12){
			st_prefab_up1.SetActive (false);
		}
		//up2
		if(pre_change == 13){
			st_prefab_up2.SetActive (false);
		}
		//up3
		if(pre_change == 14){
			st_prefab_up3.SetActive (false);
		}

		//ボーナスステージ
		if(pre_change == 777){
			// The bonus piece's traps are reset through the Big_Star object before it is hidden.
			GameObject.Find("Big_Star").GetComponent<Stage_Bonus_On>().SendMessage("bonus_trap_reset");
			st_prefab_bonus.SetActive (false);
		}

		//st_changeはそのまま使うので一旦前回の変数に現在位置を入れておく。
		pre_change = st_change;
	}

	//パス選択での再発生
	void path_select(){

		//デフォルト用
		if(st_change == 100){
			// The path is moved to Target's current world position before Play, so it starts where
			// Target stands now.
			GameObject.Find ("Path_Default").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Default").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_center1 ⇒ 間違いマンまたは鏡が止まる（左右の部品では起こらない
		if(st_change == 0 || st_change == 1 || st_change == 17){
			GameObject.Find("Path_Center1").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Center1").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_center3 ⇒ 画面分割 → 停止
		if(st_change == 2){
			GameObject.Find("Path_Center3").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Center3").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_center4 ⇒ リンク集合減らす, スターがある場所に移動 → 停止 
		if(st_change == 3){
			GameObject.Find("Path_Center4").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Center4").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_center5 ⇒ リンク集合増やす, スターがある場所に移動 → 停止 
		if(st_change == 4){
			GameObject.Find("Path_Center5").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Center5").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_center7
		if(st_change == 18){
			GameObject.Find("Path_Center7").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Center7").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}


		//Path_Under1 ⇒ 曲がり道
		if(st_change == 9 || st_change == 10){
			GameObject.Find("Path_Under1").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Under1").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Right1 ⇒ 鏡一周 → 分岐道
		if(st_change == 7 || st_change == 8){
			GameObject.Find("Path_Right1").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Right1").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Left1 ⇒ 間違いマン → 分岐道
		if(st_change == 5 || st_change == 6){
			GameObject.Find("Path_Left1").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Left1").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Up1 ⇒ 間違いマン → 分岐道
		if(st_change == 12 || st_change == 13){
			GameObject.Find("Path_Up1").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Up1").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}
			
		//その他

		//Path_Under2
		if(st_change == 11){
			GameObject.Find("Path_Under2").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Under2").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Up2
		if(st_change == 14){
			GameObject.Find("Path_Up2").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Up2").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Right2
		if(st_change == 15){
			GameObject.Find("Path_Right2").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Right2").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Left2
		if(st_change == 16){
			GameObject.Find("Path_Left2").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Left2").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}

		//Path_Bonus
		if(st_change == 777){
			GameObject.Find("Path_Bonus").transform.position = GameObject.Find ("Target").transform.position;
			GameObject.Find("Path_Bonus").GetComponent<CameraPathAnimator>().SendMessage("Play");
		}
	}
		
	//ステージcenter1で使用 : Stage_Bの場所を変更
	void trap_trigger_center1_2(){
		// Relays a mid-path trap move to center1 or center2, whichever is being flown; for any
		// other current piece the message does nothing.
		if (pre_change == 0){
			GameObject.Find ("Stage_Center1").GetComponent<St_Make_Trap>().SendMessage("st_move_trap_center1_2");
		}else if (pre_change == 1){
			GameObject.Find ("Stage_Center2").GetComponent<St_Make_Trap> ().SendMessage ("st_move_trap_center1_2");
		}
	}

	//bgm2
	void bgm2_play(){
		// Switching the clip and calling Play restarts the music from the beginning, immediately,
		// unlike sky changes.
		GetComponent<AudioSource>().clip = main_bgm2;
		GetComponent<AudioSource>().Play();
	}

	//bgm3
	void bgm3_play(){
		GetComponent<AudioSource>().clip = main_bgm3;
		GetComponent<AudioSource>().Play();
	}

	//bgm4
	void bgm4_play(){
		GetComponent<AudioSource>().clip = main_bgm4;
		GetComponent<AudioSource>().Play();
	}

	//背景変更2
	void bg_change2(){
		// Only raises the flag; Update applies it once the current piece allows.
		bg_change2_on = true;
	}

	//背景変更3
	void bg_change3(){
		bg_change3_on = true;
	}

	//ボーナスステージ
	void bonus_stage(){
		// Takes effect at the next st_select call, so the piece already queued still comes first.
		bonus_stage_on = true;
	}
}
