// Stand-in for the Google Mobile Ads SDK's interstitial: no ad network is reached. A loaded ad is
// shown once, as a line on the log.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class InterstitialAd {

		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public void Show () {
			if (loaded)
				Debug.Log ("Interstitial ad shown: " + adUnitId);
			loaded = false;
		}
	}

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	/// <summary>
	/// Empty: only the banner interface in src/ names it.
	/// </summary>
	public class AdSize {
	}
}
