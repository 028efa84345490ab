using TalroDor.Ads;
using System;
using UnityEngine;

public class AdManager : MonoBehaviour {
    public static AdManager instance;
    public bool isRewardedLoaded = false;
    public int adSpriteSpace = 10;
    public static bool isRewardedGive = false;
    private GoogleMobileAds.Api.BannerView bannerView;
    bool isBannerLoaded = false;
    private GoogleMobileAds.Api.InterstitialAd interstitial;

    private void Awake()
    {
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(this);
        instance = this;
    }

    public void InitAllAds()
    {
        Debug.Log("All ads inited.");
    }

    public void ShowInterstitial()
    {
        if (AdsManager.instance.IsReadyInterstitial())
        {
            AdsManager.instance.ShowInterstitial();
        }

    }

    public void ShowBanner()
    {
        AdsManager.instance.ShowBanner();
    }

    public void HideBanner()
    {
        AdsManager.instance.HideBanner();
    }

    public void RequestBanner()
    {
        if (isBannerLoaded)
            return;

#if UNITY_ANDROID
        string bannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
#elif UNITY_IPHONE
        string bannerId = "YOUR_ADMOB_IOS_BANNER_AD_UNIT_ID";
#else
        string bannerId = "unexpected_platform";
#endif

        // Create a smart banner at the bottom of the screen.
        bannerView = new GoogleMobileAds.Api.BannerView(bannerId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleOnAdLoaded;

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);

    }

    public void RequestInterstitial()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_ADMOB_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        // Initialize an InterstitialAd.
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
        interstitial.OnAdLoaded += HandleOnInterstitialLoaded;
        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }



    private void HandleOnInterstitialLoaded(object sender, EventArgs args)
    {
        ShowInterstitalAdmob();
    }

    public void ShowInterstitalAdmob()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("OnAdLoaded event received.");
        isBannerLoaded = true;
        bannerView.Show();
    }
}
