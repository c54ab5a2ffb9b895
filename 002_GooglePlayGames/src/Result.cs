/*
 * Builds the end-of-game results screen. When it starts, it reads the final score, the max combo
 * and the no-star combo from the Player's PlayerMove. It loads the stored bests for the controller
 * type held in Selected_Type (1 for swipe, 2 for sensor), writes back any that were beaten, and
 * marks in PlayerPrefs each UFO that Touch_Ray flagged as obtained this run. OnGUI then fades in
 * the background and draws the best and current figures, plus buttons to retry, return to the
 * title, report the bests to the GooglePlay_On leaderboards, or show an ad. Below these it draws a
 * ten-slot collection grid that combines this run's Touch_Ray flags with the per-UFO records
 * loaded in Start. Start fills every field OnGUI draws, and both methods need scene objects they
 * find by name.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Scores and combos are kept as floats, matching the PlayerPrefs.GetFloat and SetFloat calls that
/// store them.
/// </summary>
public class Result : MonoBehaviour {

	public float now_score;//最終スコア
	public float best_score;//ベストスコア
	public float now_combo;//ゲーム中の最大コンボ数
	public float best_combo;//ベスト最大コンボ数
	public float now_no_star;//スター未取得時の最大コンボ数
	public float best_no_star;//ベストスター未取得時の最大コンボ数
	/// <summary>
	/// Starts at its inspector value (0 by default) and only grows in OnGUI; nothing here resets
	/// it.
	/// </summary>
	public float arpha;//透明度
	/// <summary>
	/// Drawn stretched over the whole screen as the first texture, so everything after it appears
	/// on top.
	/// </summary>
	public Texture2D resultBG;//リザルト画面の背景用テクスチャ
	//フォント
	public GUIStyle style;
	/// <summary>
	/// style is used for the best-value labels and style2 for this run's labels; result_skin then
	/// replaces the whole skin for the heading, buttons and collection box.
	/// </summary>
	public GUIStyle style2;
	public GUISkin result_skin;
	public GUISkin result_new_skin;
	/// <summary>
	/// ufo_shadow fills the first four slots every time; new_ufo_shadow only marks slots 5 to 10
	/// that are not yet obtained.
	/// </summary>
	public Texture2D ufo_shadow;//UFO表示期の影
	public Texture2D new_ufo_shadow;//新しく手に入れたUFOの影
	/// <summary>
	/// ufo_01 to ufo_10 map to grid slots in order: 1 to 5 on the top row and 6 to 10 on the bottom
	/// row, 80 pixels apart.
	/// </summary>
	public Texture2D ufo_01;//UFO表示期
	public Texture2D ufo_02;//UFO表示期
	public Texture2D ufo_03;//UFO表示期
	public Texture2D ufo_04;//UFO表示期
	public Texture2D ufo_05;//UFO表示期
	public Texture2D ufo_06;//UFO表示期
	public Texture2D ufo_07;//UFO表示期
	public Texture2D ufo_08;//UFO表示期
	public Texture2D ufo_09;//UFO表示期
	public Texture2D ufo_10;//UFO表示期
	//ベストスコア時の手に入れたUFOの記録
	private int best_ufo_01;
	private int best_ufo_02;
	private int best_ufo_03;
	private int best_ufo_04;
	private int best_ufo_05;
	private int best_ufo_06;
	private int best_ufo_07;
	private int best_ufo_08;
	private int best_ufo_09;
	private int best_ufo_10;
	
	// Use this for initialization
	void Start () {
		// Needs an object named NendAdIconEnd1 in the scene; GameObject.Find returns null
		// otherwise and the SendMessage call throws. Both scene-changing buttons send Hide to the
		// same object.
		GameObject.Find ("NendAdIconEnd1").SendMessage ("Show");//メインゲーム終了画面のアプリインストール広告を呼び出す
		// The run's values are copied once here, so later changes to PlayerMove do not reach this
		// screen.
		now_score = GameObject.Find ("Player").GetComponent<PlayerMove> ().score_point;//最終スコアの取得
		now_combo = GameObject.Find ("Player").GetComponent<PlayerMove> ().max_combo_cnt;//最大コンボ数の取得
		now_no_star = GameObject.Find ("Player").GetComponent<PlayerMove> ().max_no_star_combo;//スター未取得時の最大コンボ数を取得
		//コントローラタイプがスワイプ時
		if (GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 1) {
			//以前にスワイプ ベストスコアのデータがあるかどうか
			if(PlayerPrefs.HasKey("Best_Score_Swipe")){
				best_score = PlayerPrefs.GetFloat("Best_Score_Swipe");//ベストスコアの読み込み
			}else{
				// With no stored key the best starts at 0, so any positive result on a first play
				// for this controller becomes the new best.
				best_score = 0;
			}
			//以前にスワイプ ベストコンボのライズ
			if(PlayerPrefs.HasKey("Best_Combo_Swipe")){
				best_combo = PlayerPrefs.GetFloat("Best_Combo_Swipe");//ベストコンボの読み込み
			}else{
				best_combo = 0;
			}
			//以前にスワイプ スター未取得時の最大コンボ数を記録しているかどうか
			if(PlayerPrefs.HasKey("Best_No_Star_Swipe")){
				best_no_star = PlayerPrefs.GetFloat("Best_No_Star_Swipe");//ベストスター未取得時コンボ数の読み込み
			}else{
				best_no_star = 0;
			}
			//以前にスワイプ 手に入れたUFOの記録
			//データがあるかどうか
			if(PlayerPrefs.HasKey("Best_UFO_01_Swipe")){
				// Only the presence of the key is checked, not its stored value, so any saved
				// Best_UFO_01_Swipe entry counts as already collected.
				best_ufo_01 = 777;
			}else{
				best_ufo_01 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_02_Swipe")){
				best_ufo_02 = 777;
			}else{
				best_ufo_02 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_03_Swipe")){
				best_ufo_03 = 777;
			}else{
				best_ufo_03 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_04_Swipe")){
				best_ufo_04 = 777;
			}else{
				best_ufo_04 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_05_Swipe")){
				best_ufo_05 = 777;
			}else{
				best_ufo_05 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_06_Swipe")){
				best_ufo_06 = 777;
			}else{
				best_ufo_06 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_07_Swipe")){
				best_ufo_07 = 777;
			}else{
				best_ufo_07 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_08_Swipe")){
				best_ufo_08 = 777;
			}else{
				best_ufo_08 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_09_Swipe")){
				best_ufo_09 = 777;
			}else{
				best_ufo_09 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_10_Swipe")){
				best_ufo_10 = 777;
			}else{
				best_ufo_10 = 0;
			}
			//もし今回のスコアが過去のベストを超えた場合
			if (now_score > best_score) {
				// The comparison is strict, so a score equal to the stored best writes nothing.
				// For example, with a stored 1500 and a run of 1800, the key becomes 1800 and the
				// screen shows 1800 as the best.
				PlayerPrefs.SetFloat ("Best_Score_Swipe", now_score);//ベストスコアを今回記録したスコアに更新
				best_score = now_score;//更新したスコアをベストスコア表示用変数に保存
			}
			//もし今回のコンボ数が過去のベストコンボを超えた場合
			if (now_combo > best_combo) {
				PlayerPrefs.SetFloat ("Best_Combo_Swipe", now_combo);//ベストコンボを今回記録したコンボ数に更新
				best_combo = now_combo;//更新したコンボ数をベストスコア表示用変数に保存
			}
			//もし今回のスター未取得時コンボ数が過去のベストスター未取得時コンボ数を超えていた場合
			if(now_no_star > best_no_star){
				PlayerPrefs.SetFloat ("Best_No_Star_Swipe", now_no_star);//ベストスター未取得時コンボ数を今回記録したコンボ数に更新
				best_no_star = now_no_star;//更新したコンボ数をベストコンボ表示用変数に保存
			}
			//今回手に入れたUFOを記録
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_01_get) {
				// These writes come after the HasKey checks above, so a UFO collected for the
				// first time this run still has best_ufo_01 at 0; OnGUI shows it through the live
				// ufo_01_get flag instead.
				PlayerPrefs.SetInt ("Best_UFO_01_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_02_get) {
				PlayerPrefs.SetInt ("Best_UFO_02_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_03_get) {
				PlayerPrefs.SetInt ("Best_UFO_03_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_04_get) {
				PlayerPrefs.SetInt ("Best_UFO_04_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_05_get) {
				PlayerPrefs.SetInt ("Best_UFO_05_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_06_get) {
				PlayerPrefs.SetInt ("Best_UFO_06_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_07_get) {
				PlayerPrefs.SetInt ("Best_UFO_07_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_08_get) {
				PlayerPrefs.SetInt ("Best_UFO_08_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_09_get) {
				PlayerPrefs.SetInt ("Best_UFO_09_Swipe", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_10_get) {
				PlayerPrefs.SetInt ("Best_UFO_10_Swipe", 777);
			}
		}
		//コントローラタイプがセンサー時
		else if(GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 2){
			//以前にセンサー ベストスコアのライズがあるかどうか
			if(PlayerPrefs.HasKey("Best_Score_Sensor")){
				// Same flow as the swipe branch but with _Sensor keys, so the two controller types
				// keep separate bests and collections. A controller_type other than 1 or 2 runs
				// neither branch, leaving every best and UFO field at its existing value.
				best_score = PlayerPrefs.GetFloat("Best_Score_Sensor");//ベストスコアの読み込み
			}else{
				best_score = 0;
			}
			//以前にセンサー ベストコンボのライズ
			if(PlayerPrefs.HasKey("Best_Combo_Sensor")){
				best_combo = PlayerPrefs.GetFloat("Best_Combo_Sensor");//ベストコンボの読み込み
			}else{
				best_combo = 0;
			}
			//以前にセンサー スター未取得時の最大コンボ数を記録しているかどうか
			if(PlayerPrefs.HasKey("Best_No_Star_Sensor")){
				best_no_star = PlayerPrefs.GetFloat("Best_No_Star_Sensor");//ベストスター未取得時コンボ数の読み込み
			}else{
				best_no_star = 0;
			}
			//以前にセンサー 手に入れたUFOの記録
			//データがあるかどうか
			if(PlayerPrefs.HasKey("Best_UFO_01_Sensor")){
				best_ufo_01 = 777;
			}else{
				best_ufo_01 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_02_Sensor")){
				best_ufo_02 = 777;
			}else{
				best_ufo_02 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_03_Sensor")){
				best_ufo_03 = 777;
			}else{
				best_ufo_03 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_04_Sensor")){
				best_ufo_04 = 777;
			}else{
				best_ufo_04 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_05_Sensor")){
				best_ufo_05 = 777;
			}else{
				best_ufo_05 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_06_Sensor")){
				best_ufo_06 = 777;
			}else{
				best_ufo_06 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_07_Sensor")){
				best_ufo_07 = 777;
			}else{
				best_ufo_07 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_08_Sensor")){
				best_ufo_08 = 777;
			}else{
				best_ufo_08 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_09_Sensor")){
				best_ufo_09 = 777;
			}else{
				best_ufo_09 = 0;
			}
			if(PlayerPrefs.HasKey("Best_UFO_10_Sensor")){
				best_ufo_10 = 777;
			}else{
				best_ufo_10 = 0;
			}
			//もし今回のスコアが過去のベストを超えた場合
			if (now_score > best_score) {
				PlayerPrefs.SetFloat ("Best_Score_Sensor", now_score);//ベストスコアを今回記録したスコアに更新
				best_score = now_score;//更新したスコアをベストスコア表示用変数に保存
			}
			//もし今回のコンボ数が過去のベストコンボを超えた場合
			if (now_combo > best_combo) {
				PlayerPrefs.SetFloat ("Best_Combo_Sensor", now_combo);//ベストコンボを今回記録したコンボ数に更新
				best_combo = now_combo;//更新したコンボ数をベストスコア表示用変数に保存
			}
			//もし今回のスター未取得時コンボ数が過去のベストスター未取得時コンボ数を超えていた場合
			if(now_no_star > best_no_star){
				PlayerPrefs.SetFloat ("Best_No_Star_Sensor", now_no_star);//ベストスター未取得時コンボ数を今回記録したコンボ数に更新
				best_no_star = now_no_star;//更新したコンボ数をベストスター未取得時コンボ数表示用変数に保存
			}
			//今回手に入れたUFOを記録
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_01_get) {
				PlayerPrefs.SetInt ("Best_UFO_01_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_02_get) {
				PlayerPrefs.SetInt ("Best_UFO_02_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_03_get) {
				PlayerPrefs.SetInt ("Best_UFO_03_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_04_get) {
				PlayerPrefs.SetInt ("Best_UFO_04_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_05_get) {
				PlayerPrefs.SetInt ("Best_UFO_05_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_06_get) {
				PlayerPrefs.SetInt ("Best_UFO_06_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_07_get) {
				PlayerPrefs.SetInt ("Best_UFO_07_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_08_get) {
				PlayerPrefs.SetInt ("Best_UFO_08_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_09_get) {
				PlayerPrefs.SetInt ("Best_UFO_09_Sensor", 777);
			}
			if (GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_10_get) {
				PlayerPrefs.SetInt ("Best_UFO_10_Sensor", 777);
			}
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//GUIでリザルト表示
	void OnGUI(){
		// With GUI.depth, scripts using a lower depth value are drawn on top of this screen.
		GUI.depth = 100;
		//リザルト背景の透明度
		arpha = arpha + Mathf.Clamp01(Time.deltaTime/3);
		// OnGUI runs once per GUI event, which can be several times a frame, so the alpha grows by
		// deltaTime/3 on each call. At 60 fps with one call per frame, each step is about 0.0056
		// and the alpha reaches 1 after about 180 calls, roughly 3 seconds. The same color tints
		// everything drawn later, so labels and buttons fade in with the background.
		GUI.color = new Color(1.0f,1.0f,1.0f,arpha);
		//リザルト背景表示
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), resultBG);
		//フォントを変える
		GUI.skin.label = style;
		//ベストスコア、ベストコンボの表示
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2  - 270, 500, 100),"Best Score : "+best_score.ToString("000000"));
		// The custom format "000" pads to three digits and rounds any fraction: 7 prints as 007
		// and 12.6 as 013, while 1000 or more prints in full.
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 230, 500, 100),"Best MaxCombo : "+best_combo.ToString("000"));
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 190, 500, 100),"Best NoStarCombo : "+best_no_star.ToString("000"));
		//フォントを変える
		GUI.skin.label = style2;
		//今回のリザルトスコア、コンボ数の表示
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 130, 500, 100),"Now Score  : "+now_score.ToString("000000"));
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 90 , 500, 100),"Now MaxCombo  : "+now_combo.ToString("000"));
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 50 , 500, 100),"Now NoStarCombo  : "+now_no_star.ToString("000"));
		//フォントを変える
		GUI.skin = result_skin;
		//プレイに使われたコントローラの表示
		if(GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 1){
			// The heading uses result_skin; when controller_type is neither 1 nor 2, no heading is
			// drawn.
			GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 370, 500, 100),"SwipeControls Result");
		}else if(GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 2){
			GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 370, 500, 100),"SensorControls Result");
		}
		//次回プレイにボタン押す前に消しておく
		if(GUI.Button(new Rect(Screen.width/2 - 280, Screen.height/2 + 20, 260, 110),"Try Again")){
			GameObject.Find ("NendAdIconEnd1").SendMessage ("Hide");
			// Random.Range with int arguments excludes the upper bound, giving 0 to 8. Only 0, 1
			// and 2 pass the check, so an ad is requested on about 3 presses in 9.
			var GyakuGiriRand = Random.Range(0, 9);
			if (GyakuGiriRand <= 2){
				ShowOptions OPtion1 = new ShowOptions();
				OPtion1.pause = true;
				OPtion1.resultCallback = result => {
					Debug.Log(result.ToString());
				};
				// The level load below runs in the same click right after Show is requested; the
				// callback only logs the result.
				Advertisement.Show(null,OPtion1);
			}
			//メインゲーム画面のロード
			Application.LoadLevel ("main1");
		}
		//ボタン押す前に消しておく
		if(GUI.Button(new Rect(Screen.width/2 + 20, Screen.height/2 + 20, 260, 110),"Go Title")){
			GameObject.Find ("NendAdIconEnd1").SendMessage ("Hide");
			// Same 3-in-9 chance as the Try Again button.
			var GyakuGiriRand2 = Random.Range(0, 9);
			if (GyakuGiriRand2<=2){
				ShowOptions OPtion2 = new ShowOptions();
				OPtion2.pause = true;
				OPtion2.resultCallback = result => {
					Debug.Log(result.ToString());
				};
				Advertisement.Show(null,OPtion2);
			}
			//タイトルのロード
			Application.LoadLevel ("title");
		}
		//ランキング表示ボタン
		if(GUI.Button(new Rect(Screen.width/2-280,Screen.height/2+150,260,110),"World\nRanking")){
			//ランキング用型に変換
			long BestScore = (long)best_score;
			// Each cast drops any fraction toward zero, so a best of 1234.9 is reported as 1234.
			// The reported values are the stored bests, which already include this run if it beat
			// them, not the current run's figures.
			long BestCombo = (long)best_combo;
			long BestNoStarCombo = (long)best_no_star;
			//スワイプ時にランキングに記録
			if(GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 1){
				// All three reports go to the GooglePlay_On object found by name, and they are
				// sent again on every press.
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSwipeScore(BestScore);
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSwipeCombo(BestCombo);
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSwipeNoStar(BestNoStarCombo);
			}
			//センサー時にランキングに記録
			else if(GameObject.Find ("Selected_Type").GetComponent<Selected_Type>().controller_type == 2){
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSensorScore(BestScore);
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSensorCombo(BestCombo);
				GameObject.Find ("GooglePlay_On").GetComponent<GooglePlay_On>().ReportSensorNoStar(BestNoStarCombo);
			}
			//ランキング表示UI読み込み
			GameObject.Find ("GooglePlay_On").SendMessage("ShowLeaderboardUI");
		}
		//スポンサーの他ゲームアプリ表示ボタン
		if(GUI.Button(new Rect(Screen.width/2 + 20,Screen.height/2 + 150,260,110),"Other\nGames")){
			// Unlike the other two ad calls, this one runs on every press and loads no scene, so
			// the results screen stays up after the ad.
			ShowOptions OPtion3 = new ShowOptions();
			OPtion3.pause = true;
			OPtion3.resultCallback = result => {
				Debug.Log(result.ToString());
			};
			Advertisement.Show(null,OPtion3);
		}
		//Your Collectionの表示
		GUI.Box(new Rect(Screen.width/2 - 240, Screen.height/2 + 280, 480, 185), "Your Collection");
		//上段4つのUFOの位置に影を表示
		GUI.DrawTexture(new Rect(Screen.width/2 - 190, Screen.height/2 + 317, 72, 72),ufo_shadow);
		GUI.DrawTexture(new Rect(Screen.width/2 - 110, Screen.height/2 + 317, 72, 72),ufo_shadow);
		GUI.DrawTexture(new Rect(Screen.width/2 - 30, Screen.height/2 + 317, 72, 72),ufo_shadow);
		GUI.DrawTexture(new Rect(Screen.width/2 + 50, Screen.height/2 + 317, 72, 72),ufo_shadow);
		//5つ目以降のUFOは、まだ手に入れていない場合に別の影を表示
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_05_get && best_ufo_05 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 + 130, Screen.height/2 + 316, 72, 72),new_ufo_shadow);
		}
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_06_get && best_ufo_06 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 - 190, Screen.height/2 + 390, 72, 72),new_ufo_shadow);
		}
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_07_get && best_ufo_07 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 - 110, Screen.height/2 + 390, 72, 72),new_ufo_shadow);
		}
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_08_get && best_ufo_08 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 - 30, Screen.height/2 + 390, 72, 72),new_ufo_shadow);
		}
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_09_get && best_ufo_09 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 + 50, Screen.height/2 + 390, 72, 72),new_ufo_shadow);
		}
		if(!GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_10_get && best_ufo_10 == 0){
			GUI.DrawTexture(new Rect(Screen.width/2 + 130, Screen.height/2 + 390, 72, 72),new_ufo_shadow);
		}
		//今回手に入れたUFO、または以前に手に入れた記録が残っているUFOを表示
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_01_get || best_ufo_01 == 777){
			//解放した画像を表示
			GUI.DrawTexture(new Rect(Screen.width/2 - 190, Screen.height/2 + 317, 72, 72),ufo_01);
			//記録として保存
			PlayerPrefs.SetInt("Best_UFO_01", 777);
		}
		// Each slot's key is written on every OnGUI call while its condition holds. These keys
		// carry no _Swipe or _Sensor suffix; Start reads only the suffixed keys it writes itself.
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_02_get || best_ufo_02 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 - 110, Screen.height/2 + 317, 72, 72),ufo_02);
			PlayerPrefs.SetInt("Best_UFO_02", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_03_get || best_ufo_03 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 - 30, Screen.height/2 + 317, 72, 72),ufo_03);
			PlayerPrefs.SetInt("Best_UFO_03", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_04_get || best_ufo_04 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 + 50, Screen.height/2 + 317, 72, 72),ufo_04);
			PlayerPrefs.SetInt("Best_UFO_04", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_05_get || best_ufo_05 == 777){
			// Slot 5 sits one pixel higher (+316) than the other top-row slots (+317), matching
			// its shadow above.
			GUI.DrawTexture(new Rect(Screen.width/2 + 130, Screen.height/2 + 316, 72, 72),ufo_05);
			PlayerPrefs.SetInt("Best_UFO_05", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_06_get || best_ufo_06 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 - 190, Screen.height/2 + 390, 72, 72),ufo_06);
			PlayerPrefs.SetInt("Best_UFO_06", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_07_get || best_ufo_07 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 - 110, Screen.height/2 + 390, 72, 72),ufo_07);
			PlayerPrefs.SetInt("Best_UFO_07", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_08_get || best_ufo_08 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 - 30, Screen.height/2 + 390, 72, 72),ufo_08);
			PlayerPrefs.SetInt("Best_UFO_08", 777);
		}
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_09_get || best_ufo_09 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 + 50, Screen.height/2 + 390, 72, 72),ufo_09);
			PlayerPrefs.SetInt("Best_UFO_09", 777);
		}
		// Slot 10 is the last grid cell. The NEW label drawn after the grid uses result_new_skin
		// and is shown on every OnGUI call, whether or not any best was beaten.
		if(GameObject.Find ("UFO_Controll").GetComponent<Touch_Ray>().ufo_10_get || best_ufo_10 == 777){
			GUI.DrawTexture(new Rect(Screen.width/2 + 130, Screen.height/2 + 390, 72, 72),ufo_10);
			PlayerPrefs.SetInt("Best_UFO_10", 777);
		}
		//フォントを変える
		GUI.skin = result_new_skin;
		//NEWの文字を表示
		GUI.Label(new Rect(Screen.width/2 +210, Screen.height/2 + 110, 128, 128),"NEW");
	}
}
