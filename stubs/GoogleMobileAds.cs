// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), an ad service that is not rebuilt:
// a request loads at once and raises OnAdLoaded; showing or hiding prints what is shown.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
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

	public class Ad
	{
		readonly string kind, adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;

		protected Ad(string kind, string adUnitId)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("Ad shown: " + kind + " " + adUnitId);
		}

		public void Hide()
		{
			Console.WriteLine("Ad hidden: " + kind + " " + adUnitId);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId)
		{
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base("interstitial", adUnitId)
		{
		}
	}
}
