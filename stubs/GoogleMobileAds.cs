// Stand-in for the Google Mobile Ads plug-in: no ad, a log line a call.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }
    public enum AdSize { SmartBanner }

    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Ads initialized");
    }

    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new AdRequest(); }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) { }
        /// <summary>
        /// Only logs, unlike the plug-in, which requests a banner ad.
        /// </summary>
        public void LoadAd(AdRequest request) => Debug.Log("Banner loaded");
        public void Destroy() => Debug.Log("Banner destroyed");
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Debug.Log("Interstitial shown");
}
