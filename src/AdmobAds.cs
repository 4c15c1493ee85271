/*
 * Requests a top smart banner and an interstitial ad when the component starts. The interstitial
 * is kept in a static field so other scripts can show it through ShowInterstitialAd. Closing it
 * calls HandleOnAdClosed, which destroys it and requests a new one after each display.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class AdmobAds : MonoBehaviour
{
    BannerView bannerView;
    public static InterstitialAd interstitialAd;

    private string bannerAdId = "YOUR_BANNER_AD_UNIT_ID";
    private string interstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    // Use this for initialization
    void Start()
    {
        LoadBannerAd();
        LoadInterstitialAd();
    }

    
    private void LoadBannerAd()
    {
        bannerView = new BannerView(bannerAdId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    private void LoadInterstitialAd()
    {
        // On the first call the field is null, so nothing is destroyed; later calls free the ad
        // being replaced.
        interstitialAd?.Destroy();
        interstitialAd = new InterstitialAd(interstitialAdId);

        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);

        interstitialAd.OnAdClosed += HandleOnAdClosed;
    }

    public static void ShowInterstitialAd()
    {
        // An ad that has not finished loading is skipped: the call neither waits nor retries.
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        LoadInterstitialAd();
    }
}
