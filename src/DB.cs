/*
 * Keeps an ad network number for each of five game moments in PlayerPrefs, under onLoad, onPause,
 * onGameOver, onLevelClear and onRewardVideo. Start fills any missing key from the inspector
 * defaults. GET or POST starts a web request whose comma-separated reply overwrites all five keys.
 * If the request fails, the defaults again fill only the missing keys, so values fetched earlier
 * survive. AdCallerScript reads these keys to choose which network to try first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class DB : MonoBehaviour {

	/// <summary>
	/// Positions of each moment's value in the comma-separated reply; onLoadPlace is never
	/// assigned, so it is 0.
	/// </summary>
	int onLoadPlace;
	int onPausePlace = 1; 
	int onGameOverPlace = 2; 
	int onLevelClearPlace = 3; 
	int onRewardVideoPlace = 4; 

	public int DefaultLoad, DefaultPause, DefaultGameOver, DefaultLevelClear, DefaultReward;

	/// <summary>
	/// Names used only in log messages, indexed by the stored network number; index 0 has an empty
	/// name.
	/// </summary>
	string[] AdNetworks = { string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward", "Leadbolt"};


	void Start()
	{
		//Used to set default ad prefs for the values that don't have an ID set online. 

		//Only in absence of network connection, default value assigned, or let value remain as is 
		if (!(keyExists ("onLoad")))
			PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString ()); 
				if (!(keyExists ("onPause")))
					PlayerPrefs.SetString ("onPause", DefaultPause.ToString ());
						if (!(keyExists ("onGameOver")))
							PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString ()); 
								if (!(keyExists ("onLevelClear")))
									PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString ()); 
									if (!(keyExists ("onRewardVideo")))
										PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString ()); 


		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Returns the WWW at once while the coroutine waits on it; the prefs change only after the
	/// request finishes.
	/// </summary>
	public WWW GET(string url)
	{
		WWW www = new WWW(url);
		StartCoroutine( WaitForRequest(www) );
		return www;
	}
	
	/// <summary>
	/// Sends each dictionary entry as a form field; the reply is handled by the same coroutine as
	/// GET.
	/// </summary>
	public WWW POST(string url, Dictionary<string,string> post)
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string,string> post_arg in post)
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW(url, form);
		StartCoroutine( WaitForRequest(www));
		return www;
	}

	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		// check for errors

		if (www.error == null)
		{


			// For example, the reply 1,3,0,2,4 stores onLoad 1, onPause 3, onGameOver 0,
			// onLevelClear 2 and onRewardVideo 4, and the first logs as Admob. The reply needs at
			// least five fields, each an integer from 0 to 8 for the log lookups.
			string[] splitDataString = www.text.Split (',');

			PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
			PlayerPrefs.SetString("onPause",splitDataString[onPausePlace]);
			PlayerPrefs.SetString("onGameOver",splitDataString[onGameOverPlace]);
			PlayerPrefs.SetString("onLevelClear",splitDataString[onLevelClearPlace]);
			PlayerPrefs.SetString("onRewardVideo",splitDataString[onRewardVideoPlace]);
		
			Debug.Log("Connection Successful!");
			Debug.Log("Received data = " + www.text);
			Debug.Log("On Launch = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onLoad") ) ]);
			Debug.Log("On Pause = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onPause") ) ]);
			Debug.Log("On Game Over = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onGameOver") ) ]);
			Debug.Log("On Level Clear = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onLevelClear") ) ]);
			Debug.Log("Reward Video = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onRewardVideo") ) ]);

		} else {
			//Check for prefs here as well.

			if (!(keyExists ("onLoad")))
				PlayerPrefs.SetString ("onLoad", DefaultLoad.ToString ()); 
			if (!(keyExists ("onPause")))
				PlayerPrefs.SetString ("onPause", DefaultPause.ToString ());
			if (!(keyExists ("onGameOver")))
				PlayerPrefs.SetString ("onGameOver", DefaultGameOver.ToString ()); 
			if (!(keyExists ("onLevelClear")))
				PlayerPrefs.SetString ("onLevelClear", DefaultLevelClear.ToString ()); 
			if (!(keyExists ("onRewardVideo")))
				PlayerPrefs.SetString ("onRewardVideo", DefaultReward.ToString ()); 

			Debug.Log("Connection Failed!");
			Debug.Log("WWW Error: " + www.error);

			Debug.Log("On Launch = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onLoad") ) ]);
			Debug.Log("On Pause = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onPause") ) ]);
			Debug.Log("On Game Over = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onGameOver") ) ]);
			Debug.Log("On Level Clear = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onLevelClear") ) ]);
			Debug.Log("Reward Video = " + AdNetworks[ int.Parse( PlayerPrefs.GetString("onRewardVideo") ) ]);

		}
	
	}

	private bool keyExists (string keyID){
		return PlayerPrefs.HasKey(keyID);
	}

}
