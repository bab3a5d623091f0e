// Stand-in for the Google Mobile Ads plug-in: no network; it keeps what was asked for.
namespace GoogleMobileAds.Api {
	public static class MobileAds {
		public static string appId;
		public static void Initialize(string appId) { MobileAds.appId = appId; }
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new();
		}
	}

	public class AdSize { public static readonly AdSize SmartBanner = new(); }

	public enum AdPosition { Bottom }

	public class BannerView {
		public static BannerView loaded;
		public string adUnitId;
		public AdSize size;
		public AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.size = size;
			this.position = position;
		}

		/// <summary>
		/// Only records this banner; the real plug-in fetches and displays an ad.
		/// </summary>
		public void LoadAd(AdRequest request) { loaded = this; }
	}
}
