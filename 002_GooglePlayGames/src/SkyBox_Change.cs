using UnityEngine;

public class SkyBox_Change : MonoBehaviour {

	public Material sky_2;
	public Material sky_3;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource> ().Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void skybox_change2(){
		GetComponent<Skybox>().enabled = false;
		RenderSettings.skybox = sky_2;
	}
	void skybox_change3(){
		GetComponent<Skybox>().enabled = false;
		RenderSettings.skybox = sky_3;
	}
}
