// Stand-in for the ad services (AdMob and the ad network), which are not rebuilt: nothing is loaded
// or shown; each call only says that it was asked for.
using System;

public static class AdMob {
	public static void showInterstitial () {
		Console.WriteLine ("ad stand-in: interstitial asked for, none shown");
	}
}

public static class AdNetwork {
	public static void loadAdNetwork () {
		Console.WriteLine ("ad stand-in: ad network asked to load, nothing loaded");
	}
}
