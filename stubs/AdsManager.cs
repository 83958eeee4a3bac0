// Stand-in for the ad plug-in's AdsManager: shows no ad, writes a line for each call.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowAdmobInterstitial()
    {
        Host.Out.WriteLine("ad: interstitial");
    }

    public void HideAllAdsExclBanner()
    {
        Host.Out.WriteLine("ad: hide all but the banner");
    }
}
