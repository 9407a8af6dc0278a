namespace GoogleMobileAds.Common
{
    // An ad listener that is delegated to by its GADBannerViewClient.
    internal interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// Only a failed load carries data, as a message string.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
