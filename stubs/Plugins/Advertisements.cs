// Stand-in of the ad network's plugin (not the ad network): writes what was asked to Debug.Log.
using UnityEngine;

public enum BannerPosition
{
    TOP,
    BOTTOM
}

public enum BannerType
{
    SmartBanner,
    Banner
}

public class Advertisements
{
    static Advertisements instance;

    public static Advertisements Instance => instance ?? (instance = new Advertisements());

    public void ShowBanner(BannerPosition position, BannerType type) => Debug.Log("Advertisements ShowBanner " + position + " " + type);

    public void ShowInterstitial() => Debug.Log("Advertisements ShowInterstitial");
}
