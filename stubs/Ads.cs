// Stand-in for the Heyzap and AdColony ad SDKs: not the SDKs; each call logs what it would show.
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    static string publisherId;

    internal static string Publisher { get { return publisherId ?? "(not started)"; } }

    public static void start(string publisherId, int flags)
    {
        HeyzapAds.publisherId = publisherId;
        Debug.Log("Heyzap: started with publisher id " + publisherId + " (flags " + flags + ")");
    }

    public static void showMediationTestSuite()
    {
        Debug.Log("Heyzap: would show the mediation test suite (publisher id " + Publisher + ")");
    }
}

public static class HZBannerAd
{
    public const string POSITION_TOP = "top";
    public const string POSITION_BOTTOM = "bottom";

    public static void show(string position)
    {
        Debug.Log("Heyzap: would show a banner at the " + position + " (publisher id " + HeyzapAds.Publisher + ")");
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag)
    {
        Debug.Log("Heyzap: would show an interstitial, tag " + tag + " (publisher id " + HeyzapAds.Publisher + ")");
    }
}

public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
