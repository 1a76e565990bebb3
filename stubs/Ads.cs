// Stand-in for the ad manager and the analytics SDK: no ad network and no analytics service;
// each call is written to the log.
using UnityEngine;

public static class TsAdsManager
{
	public static void showBanner() { Debug.Log("TsAdsManager.showBanner"); }

	public static void hidebanner() { Debug.Log("TsAdsManager.hidebanner"); }

	public static void showvungleAds() { Debug.Log("TsAdsManager.showvungleAds"); }

	public static void showfb() { Debug.Log("TsAdsManager.showfb"); }
}

public static class Analytics
{
	public static void LogEvent(string name, string value, float count) { Debug.Log("Analytics " + name + ": " + value); }
}
