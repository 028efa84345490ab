using UnityEngine;
using GoogleMobileAds.Api;

namespace TalroDor.Ads
{
	/// <summary>
	/// Loads an interstitial and a banner through Google Mobile Ads when it wakes, and shows them
	/// for AdManager.
	/// </summary>
	public class AdsManager : MonoBehaviour
	{
		public static AdsManager instance;
		public string bannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		public string interstitialId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		BannerView bannerView;
		InterstitialAd interstitial;

		void Awake()
		{
			instance = this;
			bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest.Builder().Build());
			interstitial = new InterstitialAd(interstitialId);
			interstitial.LoadAd(new AdRequest.Builder().Build());
		}

		public bool IsReadyInterstitial()
		{
			return interstitial.IsLoaded();
		}

		public void ShowInterstitial()
		{
			interstitial.Show();
		}

		public void ShowBanner()
		{
			bannerView.Show();
		}

		public void HideBanner()
		{
			bannerView.Hide();
		}
	}
}
