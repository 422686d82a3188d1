// Stand-in for the ad networks' SDKs: Chartboost, Heyzap, and the Java AdMob plugin that
// AdmobInterstitial reaches through AndroidJavaObject. An ad that is shown prints a line that names its network.
using System;

namespace Chartboost {
	public static class CBBinding {
		static string app;

		public static void init(string appId, string appSignature) {
			app = appId;
		}
		public static void showInterstitial(string location) {
			Console.WriteLine("ad Chartboost " + location + " for " + app);
		}
	}
}

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	internal static string publisher;

	public static void start(string publisherId, int flags) {
		publisher = publisherId;
	}
}

public static class HZInterstitialAd {
	public static void show(string tag) {
		Console.WriteLine("ad HeyZap for " + HeyzapAds.publisher);
	}
}

namespace com.example.googleplayplugin {
	public class playads {
		string unit;

		public void playintads(string unitId) {
			unit = unitId;
		}
		public bool isInterstitialLoaded() {
			return unit != null;
		}
		public void displayInterstitial() {
			Console.WriteLine("ad AdMob " + unit);
		}
	}
}
