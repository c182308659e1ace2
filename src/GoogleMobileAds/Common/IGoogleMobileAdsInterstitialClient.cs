using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Per-platform interstitial contract. An ad is created for a unit id, then loaded. IsLoaded
    /// reports whether ShowInterstitial has an ad to show.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates the interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Return whether the interstitial ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroies the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
