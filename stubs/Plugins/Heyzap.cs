// Stand-in for the Heyzap SDK: a fetch fills at once if HeyzapAds.start got a non-empty id; showing prints it and uses it up.
using System.Collections.Generic;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	internal static bool started;

	public static void start(string publisherId, int options)
	{
		started = !string.IsNullOrEmpty(publisherId);
	}
}

// The fetched tags of one ad kind, shared by the three ad classes below.
internal class HZAdKind
{
	readonly string kind;
	readonly HashSet<string> ready = new HashSet<string>();

	internal HZAdKind(string kind)
	{
		this.kind = kind;
	}

	internal void Fetch(string tag)
	{
		if (HeyzapAds.started)
			ready.Add(tag);
	}

	internal bool IsAvailable(string tag)
	{
		return ready.Contains(tag);
	}

	internal void Show(string tag)
	{
		if (ready.Remove(tag))
			UnityEngine.Debug.Log("Heyzap: " + kind + " shown at " + tag);
	}
}

public static class HZInterstitialAd
{
	static readonly HZAdKind ads = new HZAdKind("interstitial");

	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}

public static class HZVideoAd
{
	static readonly HZAdKind ads = new HZAdKind("video");

	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}

public static class HZIncentivizedAd
{
	static readonly HZAdKind ads = new HZAdKind("incentivized video");

	public static void fetch(string tag) { ads.Fetch(tag); }
	public static bool isAvailable(string tag) { return ads.IsAvailable(tag); }
	public static void show(string tag) { ads.Show(tag); }
}
