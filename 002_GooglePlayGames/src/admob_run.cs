/*
 * Creates a banner ad at the top of the screen when the scene starts and requests an ad for it.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class admob_run : MonoBehaviour {

	void Start () {
		BannerView bannerView = new BannerView("ca-app-pub-xxxxxxxxxxxxxxxxxx/xxxxxxxxxx", AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
	}
	void Update () {	}
}
