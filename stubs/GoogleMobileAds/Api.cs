// Plain stand-in for the Google Mobile Ads plugin: only the types that IAdLoaderClient names.
// Nothing calls their members, so they have none.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
