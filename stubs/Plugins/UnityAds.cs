// Stand-in for the Unity Ads SDK: ready at once after Initialize with a non-empty game id; showing prints it and uses it up.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;

		static bool ready;

		public static void Initialize(string appId, bool testMode)
		{
			ready = !string.IsNullOrEmpty(appId);
		}

		public static bool isReady()
		{
			return ready;
		}

		public static void Show()
		{
			if (!ready)
				return;
			ready = false;
			Debug.Log("Unity Ads: video shown");
		}
	}
}
