/*
 * Shows interstitial, video and rewarded ads from AdMob, Chartboost, Heyzap and Unity Ads at game
 * moments that are signalled through PlayerPrefs. Start loads or caches an ad from each network.
 * Update then polls five integer flags every frame and passes a slot number to showAds for each
 * flag that is set. showAds turns the slot into a PlayerPrefs key and reads the network number
 * stored there. It tries that network first, falls through a fixed chain of others when none is
 * ready, and in most branches logs a Google Analytics event when all of them miss. Every show
 * helper except the Unity one requests its network's next ad right after showing, so a later call
 * can find one ready.
 */
using System.Text;
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;
using UnityEngine.Advertisements;
public class AdCallerScript : MonoBehaviour
{
	/// <summary>
	/// When true, initAds schedules displayLaunchAd two seconds after start, which raises the Load
	/// flag.
	/// </summary>
	public bool launchAd;
	/// <summary>
	/// When false, initAds skips creating a banner.
	/// </summary>
	public bool displayBanner;
	public AdPosition intendedAdPosition; 


	/// <summary>
	/// Slot numbers passed to showAds, which maps 1 to 4 onto the keys onPause, onGameOver,
	/// onLevelClear and onRewardVideo.
	/// </summary>
	int pauseAdValue = 1, gameOverAdValue = 2, levelClearAdValue = 3, rewardVideoAdValue = 4;
	/// <summary>
	/// Never assigned, so it stays 0, which showAds maps to the onLoad key.
	/// </summary>
	int launchAdValue;
	
	int numberOfAds = 4;

	/// <summary>
	/// Static, so the AdMob interstitial and banner are shared by every instance of this component.
	/// </summary>
	static InterstitialAd interstitial;
	static BannerView bannerView;

	/// <summary>
	/// Takes the banner ID stored under the AdmobBanner key and places the banner at
	/// intendedAdPosition; each call replaces the static bannerView reference with a new view.
	/// </summary>
	public void RequestBanner()
	{

		// Create Banner	
		bannerView = new BannerView(PlayerPrefs.GetString ("AdmobBanner"), AdSize.Banner, intendedAdPosition);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);

	}
		
	/// <summary>
	/// Replaces the static interstitial with a new one built from the ID under the AdmobInter key;
	/// showAdmob calls this after each show, so a new ad is loading for the next call.
	/// </summary>
	public void RequestInterstitial()
	{
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	
	}

	/// <summary>
	/// Expects RequestBanner to have created bannerView first.
	/// </summary>
	public void destroyBanner()
	{
		bannerView.Destroy ();
	}

	/// <summary>
	/// Requests or caches one ad from each network up front, so the show helpers can find one ready
	/// when Update later asks.
	/// </summary>
	void initAds()
	{
		Debug.Log ("Initializing ADs");

		//Admob
		if(displayBanner)
		RequestBanner();
		RequestInterstitial();

		//Chartboost
		Chartboost.cacheInterstitial(CBLocation.Default);

		//Heyzap 
		HZInterstitialAd.fetch("default");

		HZVideoAd.fetch("default");

		//Chartboost Reward Video
		Chartboost.cacheRewardedVideo(CBLocation.Default);

		//Heyzap Reward Video	
		HZIncentivizedAd.fetch ("default");

		if(launchAd)
		{
			// Invoke finds displayLaunchAd by its name string, so renaming that method stops the
			// launch ad without any compile error.
			Invoke("displayLaunchAd",2.0f);
		}
	}



	/// <summary>
	/// Must clear the same five keys that Update checks; a flag left out here would show an ad on
	/// every frame.
	/// </summary>
	void resetPrefs()
	{

		PlayerPrefs.SetInt ("Load", 0);
		PlayerPrefs.SetInt ("Pause", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);

	}
	
	/// <summary>
	/// True when either Chartboost or Heyzap has a rewarded video ready, the same two networks the
	/// reward branches of showAds use.
	/// </summary>
	public bool isRewardVideo ()
	{
		if (Chartboost.hasRewardedVideo (CBLocation.Default) || HZIncentivizedAd.isAvailable ("default"))
		{
			return true;

		}else
			return false;
	}

	/// <summary>
	/// Returns false without showing when nothing is cached. The chains in showAds use this result
	/// to decide whether to try the next network.
	/// </summary>
	bool showChartboost()
	{
		if(Chartboost.hasInterstitial (CBLocation.Default) )
		{
			Chartboost.showInterstitial(CBLocation.Default);
			Chartboost.cacheInterstitial(CBLocation.Default);

			return true; 
		}else
		return false;
		
	}

	bool showHeyzapInterAd()
	{
		if(HZInterstitialAd.isAvailable ("default") )
		{
			HZInterstitialAd.show ("default");
			HZInterstitialAd.fetch ("default");

			return true;
		}else

			return false;
	}	


	bool showHeyzapVideo()
	{	
		if( HZVideoAd.isAvailable ("default") )
		{	
			HZVideoAd.show ("default");
			HZVideoAd.fetch ("default");

			return true; 
		}else
			
			return false; 
	}
    
	/// <summary>
	/// interstitial must already exist; initAds ensures this by calling RequestInterstitial in
	/// Start, before Update first runs.
	/// </summary>
	bool showAdmob()
	{
		if(interstitial.IsLoaded() )
		{
			interstitial.Show();
			RequestInterstitial();
			
			return true;
		}else
			return false;
		
	}
	
	/// <summary>
	/// Unlike the other helpers, this one starts no new request after showing.
	/// </summary>
	bool showUnity()
	{
		if(Advertisement.isReady() )
		{
			Advertisement.Show();
			return true;
		}else
			return false;
		
	}
	
	// Use this for initialization
	void Start ()
	{
		initAds();
	}


	// Update is called once per frame
	void Update ()
	{
	
		// Each moment is signalled by setting its PlayerPrefs flag to 1; every flag is cleared after
		// these checks, so a flag shows at most one ad unless it is set again.
		if(PlayerPrefs.GetInt ("Load") == 1)
		{
			// launchAdValue is 0, so this reaches the onLoad key.
			showAds(launchAdValue);
		}
		if(PlayerPrefs.GetInt ("Pause") == 1)
		{
			showAds(pauseAdValue);
		}
		if(PlayerPrefs.GetInt ("GameOver") == 1)
		{
			showAds(gameOverAdValue);
		}
		if(PlayerPrefs.GetInt ("LevelClear") == 1)
		{
			showAds(levelClearAdValue);
		}
		if(PlayerPrefs.GetInt ("RewardVideo") == 1)
		{
			showAds(rewardVideoAdValue);
		}

		resetPrefs ();
	}


	/// <summary>
	/// adPosition is a slot from 0 to 4. For example, a set Pause flag gives showAds(1), which
	/// reads the key onPause, and the number stored there selects a case below.
	/// </summary>
	void showAds(int adPosition)
	{

		Debug.Log ("In show ads"); 
	
		string adValue = null;

		switch (adPosition)
		{
		case 0: adValue = "onLoad"; 
			break; 
		case 1: adValue = "onPause";
			break; 
		case 2: adValue = "onGameOver"; 
			break; 
		case 3: adValue = "onLevelClear"; 
			break;
		case 4: adValue = "onRewardVideo";
			break;
		default : Debug.Log ("Invalid value from server");
			break; 
		}


		// The stored string must hold an integer, since int.Parse throws otherwise; a number that
		// matches no case below goes to default.
		switch ( (AdCompany)int.Parse(PlayerPrefs.GetString(adValue)) )
		{
		
		//No ad here
		case 0: Debug.Log ("No ad here");
			break; 
		

		//Admob Interstitial 
		case AdCompany.Admob: 
				Debug.Log ("Show Admob interstitial"); 
				// Each failed attempt moves on to the next network: AdMob, then Chartboost, then
				// Heyzap interstitial, then Heyzap video. An event is logged only if all four
				// fail.
				if ( !showAdmob () )
				{
					if ( !showChartboost () )
					{
						if ( !showHeyzapInterAd () )

						{
							if (!showHeyzapVideo () )
							{
								GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Admob Spot", "Heyzap Missed", 1);
							}
						}
					}
					
				}
			
			break; 

		

		//Heyzap Inter 
		case AdCompany.HeyzapInter:
				Debug.Log ("Show Heyzap interstitial");
				if ( !showHeyzapInterAd () )
				{
					if ( !showChartboost () )
					{
						if (!showHeyzapVideo () )
						{
							if ( !showAdmob () )
							{
								GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Interstitial Spot", "Admob Missed", 1);
							}
						}
					}
					
				}
			
			break;
		

		//Chartboost inter 
		case AdCompany.Chartboost:
				Debug.Log ("Show Chartboost interstitial");
				if ( !showChartboost () )
				{
					if ( !showHeyzapInterAd () )
					{
						if ( !showHeyzapVideo () )
						{
							if ( !showAdmob () )
							{
								GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Chartboost Spot", "Admob Missed", 1);
							}
						}
					}
					
				}
			
			break;
		
	
		//Heyzap video 
		case AdCompany.HeyzapVid: 
			Debug.Log ("Show Heyzap video ad"); 
			// The video chain adds Unity Ads as its second choice and tries five networks before
			// logging.
			if ( !showHeyzapVideo() )
			{
					if ( !showUnity() )
					{
						if ( !showChartboost () )
						{
							if ( !showHeyzapInterAd () )
							{
								if ( !showAdmob () )
									GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Video Spot", "Admob Missed", 1);
							}
						}
					}
					
			}
			break; 


			//Unity video 
		case AdCompany.UnityVid:
			Debug.Log ("Show Unity Video AD"); 
			if ( !showUnity() )
			{
					if ( !showHeyzapVideo() )
					{
						if ( !showChartboost () )
						{
							if ( !showAdmob () )
								GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Unity Spot", "Admob Callback", 1);
						}
					}
					
			}
			break; 
	
			//Chartboost reward
		case AdCompany.ChartboostReward:
			Debug.Log ("Show chartboost reward video"); 
			// The reward branches try only the two rewarded networks, in this order, and show
			// nothing else when both miss.
			if (Chartboost.hasRewardedVideo (CBLocation.Default))
			{
				Chartboost.showRewardedVideo (CBLocation.Default);
			} else if (HZIncentivizedAd.isAvailable ("default"))
			{
				HZIncentivizedAd.show ("default");

			} else {

				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Chartboost Reward", "Heyzap Missed", 1);
			}
			break;

			//Heyzap reward
			case AdCompany.HeyzapReward:
			Debug.Log ("Show Heyzap reward video"); 
			if (HZIncentivizedAd.isAvailable ("default"))
			{
				HZIncentivizedAd.show ("default");
				
			} else if (Chartboost.hasRewardedVideo (CBLocation.Default))
			{ 
				Chartboost.showRewardedVideo (CBLocation.Default);
			} else {

				GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Heyzap Reward", "Chartboost Missed", 1);
			}
			break;

		// Logs an event before trying any network. It then tries Chartboost, Heyzap interstitial
		// and AdMob in that order, and logs nothing if all three miss.
		default: 
			Debug.Log ("Invalid value from server, so show Admob");
			GoogleAnalyticsV3.instance.LogEvent ("Ad Package", "Exceptions", "Default Value", 1);
				if ( !showChartboost () )
				{
					if ( !showHeyzapInterAd () )
					{
						 	if ( !showAdmob () )
							{
							}
					}
				}
			break; 
		}

	}


	/// <summary>
	/// Does nothing while launchAd is false; otherwise the Load flag makes the next Update show the
	/// onLoad ad.
	/// </summary>
	public void displayLaunchAd()
	{
		if(launchAd)
		{
			PlayerPrefs.SetInt ("Load",1);
			
			Debug.Log ("Calling the launch ad");
		}
	}

	void OnGUI()
	{
	}
	
}
