/*
 * Shows a screen for picking one of two control schemes and stores the choice, 1 or 2, in
 * Selected_Type.controller_type. It then draws a loading screen with two tip images and loads the
 * "main1" scene. OnGUI runs many times per frame, so bg_on carries the choice from one pass to the
 * next: while it is false the two buttons are shown, and once it is true the loading screen is
 * shown.
 */
using UnityEngine;

public class Controller_Type : MonoBehaviour {

	public	GUISkin 	swipe_skin;
	public	GUISkin 	sensor_skin;

	public	Texture2D tips_star;
	public	Texture2D tips_red;
	public	Texture2D defaultBG;
	public	Texture2D	loadBG;
	public	bool		bg_on;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){	
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), defaultBG);
		GUI.skin = swipe_skin;
		GUI.Label(new Rect(Screen.width/2 - 250, Screen.height/2 - 400, 500, 150), "Select Control Scheme.");
		if(bg_on == false) {
			GUI.skin = swipe_skin;
			// The two 460-pixel buttons are placed relative to the screen center, one above the
			// other. Their look comes from the skin that is active when each one is drawn.
			if(GUI.Button(new Rect(Screen.width/2 - 230, Screen.height/2 - 365,460,460),"")) {
				GameObject.Find("Selected_Type").GetComponent<Selected_Type>().controller_type = 1;
				bg_on = true;
			}
			
			GUI.skin = sensor_skin;
			if(GUI.Button(new Rect(Screen.width/2 - 230, Screen.height/2  - 70, 460, 460),"")) {
				GameObject.Find("Selected_Type").GetComponent<Selected_Type>().controller_type = 2;
				bg_on = true;
			} 
		}

		// bg_on is set inside the button branch of the same pass, so the loading screen is drawn
		// and the scene load starts in the very pass where a button is clicked.
		if (bg_on == true) {
			GUI.skin = swipe_skin;
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), loadBG);
			GUI.DrawTexture(new Rect(Screen.width/2 - 256, Screen.height/2 - 415, 512, 437), tips_star);
			GUI.DrawTexture(new Rect(Screen.width/2 - 256, Screen.height/2 - 65, 512, 437), tips_red);

			Application.LoadLevel("main1");
		}
	}
}
