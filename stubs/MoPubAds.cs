// Stand-in for the MoPub ads plug-in: each call prints one line of what was asked; no ad is
// loaded or shown.
using System;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnStartId = "interstitialOnStart";
    public static string _interstitialOnExit = "interstitialOnExit";
    public static string _interstitialOnSelectionId = "interstitialOnSelection";
    public static string _interstitialOnPause = "interstitialOnPause";
    public static string _interstitialOnGpEndId = "interstitialOnGpEnd";

    public static void showLogs(bool show)
    {
        Console.WriteLine("Ads: logs " + (show ? "on" : "off"));
    }

    public static void loadAd(string adUnitId)
    {
        Console.WriteLine("Ads: load " + adUnitId);
    }

    public static void showAd(string adUnitId)
    {
        Console.WriteLine("Ads: show " + adUnitId);
    }

    public static void initBanner(string adUnitId, MoPubAdPosition position)
    {
        Console.WriteLine("Ads: banner " + adUnitId + " at " + position);
    }

    public static void showBanner()
    {
        Console.WriteLine("Ads: show banner");
    }

    public static void hideBanner()
    {
        Console.WriteLine("Ads: hide banner");
    }
}
