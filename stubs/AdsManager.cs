// Stand-in for the ad plug-in's AdsManager: shows no ad, writes a line for each call and counts them.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public int interstitials;
    public int hides;

    public void ShowAdmobInterstitial()
    {
        interstitials++;
        Host.Out.WriteLine("ad: interstitial");
    }

    public void HideAllAdsExclBanner()
    {
        hides++;
        Host.Out.WriteLine("ad: hide all but the banner");
    }
}
