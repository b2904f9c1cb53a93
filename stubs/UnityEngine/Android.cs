// Stand-in for the Unity engine's bridge to Android's Java classes. No Java runs here: the one
// object that the game asks for is the player's current activity, which answers the game's "cache"
// and "play" calls by caching and showing an interstitial through the Chartboost stand-in.
using System;
using ChartboostSDK;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {

		public T GetStatic<T> (string fieldName) {
			return (T)(object)new AndroidJavaObject ();
		}

		public void CallStatic (string methodName, params object[] args) {
			if (methodName == "cache")
				Chartboost.cacheInterstitial (CBLocation.Default);
			else if (methodName == "play")
				Chartboost.showInterstitial (CBLocation.Default);
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) {
		}
	}
}
