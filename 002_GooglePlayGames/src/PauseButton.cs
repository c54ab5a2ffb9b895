/*
 * Draws a pause button with the immediate-mode GUI and, while paused, a full-screen menu that
 * freezes the game. Each OnGUI pass with pause_on set sends PauseOn to the player, mutes two audio
 * sources and sets Time.timeScale to 0; time_reset undoes all three.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public Texture2D pauseBG;						// 半透明に表示する黒い画像
	public GUISkin pause_skin;							// ボタンのデザイン
	public GUISkin pause_menu_skin;					// 黒い画像の上に表示するGUIのデザイン
	public bool pause_on;									// ポーズ機能ON/OFF
	private bool pause_gui_on= true;						// GUI表示のON/OFF

	void Start(){
	}

	void Update(){
	}
	// timescaleを通常に戻す関数
	void time_reset(){
		
		pause_on = false;													// ポーズ機能OFF
		GameObject.Find("Player").GetComponent<PlayerMove>().SendMessage("PauseOff");
		GameObject.Find("GameController").GetComponent<AudioSource>().mute = false;
		GameObject.Find("Main Camera").GetComponent<AudioSource>().mute = false;
		Time.timeScale = 1f;													// 通常の実行速度に戻す
	}

	void OnGUI() {
		if(pause_gui_on){
			
			GUI.skin = pause_skin;												// ボタンのデザインを適用
			
			// ポーズ機能ONにするボタン
			if (GUI.Button(new Rect(Screen.width/2 + 250, Screen.height/2 - 340,64,64),string.Empty)) {
				pause_on = true;
			}	
		}

		// ポーズメニュー
		if(pause_on){
			
			GUI.skin = pause_menu_skin;
			
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), pauseBG);	// 黒い画像を表示
			
			// 「BACK」ボタン
			if (GUI.Button(new Rect(Screen.width/2 - 180, Screen.height/2 - 220,360,100), "Back")) {
				time_reset();
			}
			
			// "RETRY"ボタン
			if (GUI.Button(new Rect(Screen.width/2 - 180, Screen.height/2 - 40,360,100),"ReTry")) {
				time_reset();
				// time_reset runs first because Time.timeScale persists across scene loads, so
				// skipping it would start the loaded scene frozen.
				Application.LoadLevel("main1");
			}
			
			// 「Go Title」ボタン
			if (GUI.Button(new Rect(Screen.width/2 - 180, Screen.height/2 + 140,360,100),"Go Title")) {
				time_reset();
				Application.LoadLevel("title");
			}

			// Checked again because a button above may have just cleared pause_on through
			// time_reset; without this check the same pass would pause the game again.
			if(pause_on){
				GameObject.Find("Player").GetComponent<PlayerMove>().SendMessage("PauseOn");
				GameObject.Find("GameController").GetComponent<AudioSource>().mute = true;
				GameObject.Find("Main Camera").GetComponent<AudioSource>().mute = true;
				Time.timeScale = 0f;
			} 
		}
	}

	// ボタンの表示を消す関数
	void pause_gui_off(){
		// Hides only the pause button; an open menu keeps drawing because it depends on pause_on
		// alone.
		pause_gui_on = false;
	}
}
