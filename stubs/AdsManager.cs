// Stand-in for the ad kit: no ad network is reached. Each call prints one line naming it and is
// kept in order in asked; the native ads shown and not since destroyed are in nativeOnScreen.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public readonly List<string> asked = new List<string>();
    public readonly List<string> nativeOnScreen = new List<string>();

    void Ask([CallerMemberName] string ad = null)
    {
        asked.Add(ad);
        Console.WriteLine("Ad asked for: " + ad);
    }

    void Native(bool show, string place, [CallerMemberName] string ad = null)
    {
        Ask(ad);
        nativeOnScreen.Remove(place);
        if (show)
        {
            nativeOnScreen.Add(place);
        }
    }

    public void ShowInterstitial() => Ask();
    public void ShowAppLovin() => Ask();
    public void ShowApLovinRewardedVideo() => Ask();
    public void ShowUnityAdmobApplovinStartapp() => Ask();
    public void ShowHeyzapAdmobUnityApplovinStartapp() => Ask();
    public void nativeadd() => Native(true, "Native");
    public void ShownativeaddLargeTopLeft() => Native(true, "LargeTopLeft");
    public void ShownativeaddLargeTopRight() => Native(true, "LargeTopRight");
    public void ShownativeaddsmallTopLeft() => Native(true, "SmallTopLeft");
    public void ShownativeaddsmallTopRight() => Native(true, "SmallTopRight");
    public void ShownativeaddsmallTopCentre() => Native(true, "SmallTopCentre");
    public void DestroyNativeLargeTopLeft() => Native(false, "LargeTopLeft");
    public void DestroyNativeLargeTopRight() => Native(false, "LargeTopRight");
    public void DestroyNativeSmallTopLeft() => Native(false, "SmallTopLeft");
    public void DestroyNativeSmallTopRight() => Native(false, "SmallTopRight");
    public void DestroyNativeSmallTopCentre() => Native(false, "SmallTopCentre");
}
