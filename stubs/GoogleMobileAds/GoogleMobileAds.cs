// Stand-in for the Google Mobile Ads plug-in (not the plug-in): the types that the game's ad
// loader interface names, and the demo script whose interstitial the game shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => print("Google Mobile Ads: an interstitial was shown");
}
