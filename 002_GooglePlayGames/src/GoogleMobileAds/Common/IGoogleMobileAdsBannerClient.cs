/*
 * Declares the banner operations a platform ad client provides. A client creates a view from an ad
 * unit id, size and position, and then loads, shows, hides and destroys it.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView using the specifed ad unit id, ad size and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the BannerView on screen.
        void ShowBannerView();

        // Hides the BannerView from the screen.
        void HideBannerView();

        // Destroys the BannerView.
        void DestroyBannerView();
    }
}
