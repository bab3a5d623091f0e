using UnityEngine;

public class Admob : MonoBehaviour {

	void Start () {
        string appId = "YOUR_ADMOB_APP_ID";
        // Runs once when this object starts, before any banner is requested.
        GoogleMobileAds.Api.MobileAds.Initialize(appId);
        ShowBanner();
    }

    void ShowBanner()
    {
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();

        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

        // A smart banner spans the screen width and is anchored to the bottom edge.
        GoogleMobileAds.Api.BannerView bannerView = new GoogleMobileAds.Api.BannerView(adUnitId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);

        bannerView.LoadAd(request);
    }
}
