// A plain stand-in for the appnext and AdMob Android plugins: each call prints what the ad SDK would do; no ad is fetched.
using System;

public static class appnextAndroid
{
	public static void init(string placementId)
	{
		Console.WriteLine("appnext: init " + placementId);
	}

	public static void showPopup()
	{
		Console.WriteLine("appnext: show popup");
	}
}

public static class AdMobAndroid
{
	public static void requestInterstital(string adUnitId)
	{
		Console.WriteLine("AdMob: request interstitial " + adUnitId);
	}

	public static void displayInterstital()
	{
		Console.WriteLine("AdMob: display interstitial");
	}
}
