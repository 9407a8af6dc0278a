// Stand-in for the Google Mobile Ads (AdMob) Unity plugin: an ad with a non-empty unit id loads at once; showing prints it.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		/// <summary>
		/// Only Banner is defined in this stub, while the plugin's AdSize also has other sizes and
		/// a public constructor taking a width and height.
		/// </summary>
		public static readonly AdSize Banner = new AdSize("Banner");

		readonly string name;

		AdSize(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class AdRequest
	{
		AdRequest()
		{
		}

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize adSize;
		readonly AdPosition position;
		bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			if (string.IsNullOrEmpty(adUnitId))
				return;
			shown = true;
			UnityEngine.Debug.Log("AdMob: banner " + adUnitId + " (" + adSize + ") shown at " + position);
		}

		public void Destroy()
		{
			if (!shown)
				return;
			shown = false;
			UnityEngine.Debug.Log("AdMob: banner removed");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = !string.IsNullOrEmpty(adUnitId);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			UnityEngine.Debug.Log("AdMob: interstitial " + adUnitId + " shown");
		}
	}
}
