// Stand-in of the ad service's helper: no ad service can be had here, so showing an ad prints a line.
public static class UnityAdsHelper
{
	public static void ShowAd() => System.Console.WriteLine("ad shown");
}
