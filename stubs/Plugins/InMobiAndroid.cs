// Stand-in for the InMobi ad SDK: no adverts are served here; each call only prints what was asked.
using UnityEngine;

public static class InMobiAndroid
{
	public static void initialize(string appId) { Engine.Print("InMobiAndroid.initialize " + appId); }
	public static void loadInterstitial(string placementId) { Engine.Print("InMobiAndroid.loadInterstitial " + placementId); }
	public static void showInterstitial() { Engine.Print("InMobiAndroid.showInterstitial"); }
	public static void destroyBanner() { Engine.Print("InMobiAndroid.destroyBanner"); }
}
