using UnityEngine;
using UnityEngine.Advertisements;

//Used to initialize Heyzap and Unity ads.

public class InitializeSDK : MonoBehaviour {
	

	public string HeyzapID; 
	public string AdmobInter; 
	public string AdmobBanner; 
	public string UnityID;
	
	// Use this for initialization
	void Start () {


		// Heyzap is started here before AdCallerScript fetches from it.
		HeyzapAds.start (HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);

		//Set the prefs for these 2 entities here to save resource. 
		PlayerPrefs.SetString ("AdmobInter", AdmobInter);
		PlayerPrefs.SetString ("AdmobBanner", AdmobBanner); 
		
		if (Advertisement.isSupported)
		{
			// Lets Unity Ads precache, so showUnity can find an ad ready.
			Advertisement.allowPrecache = true; 
			Advertisement.Initialize (UnityID, false);
		} else
		{
			Debug.Log ("Platform not supported for Unity ADs");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
