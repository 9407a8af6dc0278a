using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client that wraps and interfaces with its associated interstitial ad.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Reports whether an ad is ready before ShowInterstitial is called.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
