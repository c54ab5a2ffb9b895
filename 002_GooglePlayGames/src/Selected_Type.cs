using UnityEngine;

public class Selected_Type : MonoBehaviour {
	//Swipe Sensorどちらのコントローラが選択されたか
	public int controller_type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//タイトル画面で変数の値を変えてから、メインゲーム画面に切り替わった際、
		//このスクリプトがついてるGameObjectがDestroyされないように追尾
		DontDestroyOnLoad (gameObject);
	}
}
