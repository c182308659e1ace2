using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Loads the normal banner at start and keeps an interstitial loaded for ShowInterstitialBanner.
/// </summary>
public class AdMob : MonoBehaviour
{
    public static AdMob Instance;

    public string bannerAdUnitId;
    public string interstitialAdUnitId;

    private IGoogleMobileAdsBannerClient banner = new AdsPlatformClient ();
    private IGoogleMobileAdsInterstitialClient interstitial = new AdsPlatformClient ();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        RequestBanner ();
        RequestInterstitial ();
    }

    /// <summary>
    /// Shows the interstitial only when one is loaded, then loads the next one.
    /// </summary>
    public void ShowInterstitialBanner()
    {
        if (interstitial.IsLoaded ())
        {
            interstitial.ShowInterstitial ();
            RequestInterstitial ();
        }
    }

    public void ReloadNormalBanner()
    {
        banner.DestroyBannerView ();
        RequestBanner ();
    }

    private void RequestBanner()
    {
        banner.CreateBannerView (bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd (new AdRequest.Builder ().Build ());
    }

    private void RequestInterstitial()
    {
        interstitial.CreateInterstitialAd (interstitialAdUnitId);
        interstitial.LoadAd (new AdRequest.Builder ().Build ());
    }
}
