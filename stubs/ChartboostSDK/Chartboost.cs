// Stand-in for the Chartboost ad SDK: no ad network is reached. An interstitial cached for a
// location can be shown once; each step is told on the log and through the SDK's events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {

	public static class Chartboost {

		public static event Action<CBLocation> didCacheInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) {
			cached.Add (location);
			Debug.Log ("Chartboost: interstitial cached at " + location);
			if (didCacheInterstitial != null)
				didCacheInterstitial (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location)) {
				Debug.Log ("Chartboost: interstitial displayed at " + location);
				if (didDisplayInterstitial != null)
					didDisplayInterstitial (location);
			}
			else {
				Debug.Log ("Chartboost: no interstitial cached at " + location);
				if (didFailToLoadInterstitial != null)
					didFailToLoadInterstitial (location, CBImpressionError.NoAdFound);
			}
		}
	}

	public class CBLocation {

		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public enum CBImpressionError {
		NoAdFound,
	}
}
