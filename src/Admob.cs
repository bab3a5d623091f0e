/*
 * Initializes the mobile ads SDK on start, then creates and loads a bottom-anchored smart banner.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class Admob : MonoBehaviour {

	void Start () {
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        ShowBanner();
    }

    void ShowBanner()
    {
        AdRequest request = new AdRequest.Builder().Build();

        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Loading uses a default request with no targeting set.
        bannerView.LoadAd(request);
    }
}
