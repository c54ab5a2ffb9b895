// Stand-in for the Google Mobile Ads service (banner ads): a banner prints the ad it would show
// and that it is taken down.
// AdPosition is the game's own enum (its GoogleMobileAds/Api files), which this library cannot
// reference, so BannerView takes it as an Enum. The namespace GoogleMobileAds exists through
// GoogleMobileAds.Api.
namespace GoogleMobileAds.Api
{
	using System;

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly Enum position;

		public BannerView(string adUnitId, AdSize size, Enum position)
		{
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			UnityEngine.Host.Print("admob: banner " + size.width + "x" + size.height + " at " + position + " for " + adUnitId);
		}

		public void Destroy()
		{
			UnityEngine.Host.Print("admob: banner destroyed");
		}
	}
}
