/*
 * Creates a banner ad at the top of the screen when the scene starts and requests an ad for it,
 * and takes the banner down when this object is destroyed.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class admob_run : MonoBehaviour {
	BannerView bannerView;

	void Start () {
		bannerView = new BannerView("ca-app-pub-xxxxxxxxxxxxxxxxxx/xxxxxxxxxx", AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}
	void Update () {	}
	void OnDestroy () { bannerView.Destroy (); }
}
