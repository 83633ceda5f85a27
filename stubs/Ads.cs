// Stand-in for the Heyzap and AdColony ad SDKs: not the SDKs; each call logs what it would show.
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int flags)
    {
        Debug.Log("Heyzap: started with publisher id " + publisherId + " (flags " + flags + ")");
    }

    public static void showMediationTestSuite()
    {
        Debug.Log("Heyzap: would show the mediation test suite");
    }
}

public static class HZBannerAd
{
    public const string POSITION_TOP = "top";
    public const string POSITION_BOTTOM = "bottom";

    public static void show(string position)
    {
        Debug.Log("Heyzap: would show a banner at the " + position);
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag)
    {
        Debug.Log("Heyzap: would show an interstitial, tag " + tag);
    }
}

public enum ADCVideoZoneType { }
