// Stand-in for the Chartboost SDK: caching makes an ad ready at once, showing prints it and uses it up.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		/// <summary>
		/// Only Default is defined in this stub, while Chartboost's CBLocation offers many named
		/// locations.
		/// </summary>
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			interstitials.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (interstitials.Remove(location))
				UnityEngine.Debug.Log("Chartboost: interstitial shown at " + location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			rewardedVideos.Add(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideos.Contains(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (rewardedVideos.Remove(location))
				UnityEngine.Debug.Log("Chartboost: rewarded video shown at " + location);
		}
	}
}
