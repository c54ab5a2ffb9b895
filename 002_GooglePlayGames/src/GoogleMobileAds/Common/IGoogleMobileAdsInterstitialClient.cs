/*
 * Declares the interstitial operations a platform ad client provides. A client creates the ad for
 * an ad unit id, loads it, reports whether it has loaded, and shows and destroys it.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates a interstitial ad using the specified ad unit id.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Returns true if the ad has been loaded once and is ready to be shown to the user.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial.
        void DestroyInterstitial();
    }
}
