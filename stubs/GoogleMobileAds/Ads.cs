// Stand-in for the Google Mobile Ads platform: no ad is requested from any server. The client keeps
// what was created and loaded, and prints what a player would see: the banner at its position and
// the interstitial. AdSize and AdRequest carry only the members that AdMob uses.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize ();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest ();
            }
        }
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// One client holds one banner view or one interstitial, whichever was created last.
    /// </summary>
    internal class AdsPlatformClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        string kind;
        AdPosition position;
        bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner";
            this.position = position;
            loaded = false;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            loaded = false;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = kind != null;
            if (kind == "banner")
            {
                ShowBannerView ();
            }
        }

        public void ShowBannerView()
        {
            Engine.Print ("banner ad shown at " + position);
        }

        public void HideBannerView()
        {
            Engine.Print ("banner ad hidden");
        }

        public void DestroyBannerView()
        {
            Engine.Print ("banner ad removed");
            kind = null;
            loaded = false;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                Engine.Print ("interstitial ad shown");
                loaded = false;
            }
        }

        public void DestroyInterstitial()
        {
            kind = null;
            loaded = false;
        }
    }
}
