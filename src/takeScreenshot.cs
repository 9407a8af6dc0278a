using UnityEngine;

public class takeScreenshot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.F)){

			Application.CaptureScreenshot( "Screenshot"+PlayerPrefs.GetInt("Screen")+".png", 2);
			print("Screen = "+PlayerPrefs.GetInt("Screen"));
			PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen")+1);
		}
	}
}
