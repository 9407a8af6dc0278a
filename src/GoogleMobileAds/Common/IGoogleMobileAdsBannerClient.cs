using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client that wraps and interfaces with its associated banner view.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// LoadAd, show, hide and destroy all act on the view created here.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
