using HbSdk.Api;
using HbSdk.Listener;
using UnityEngine;

/// <summary>
/// Handles banner ad events, and only onAdShow acts: it hides the banner while
/// ADManager.firstBanner is set, so the banner stays hidden until ShowBannerAD is called.
/// </summary>
public class AdBannerListener : HbAdListener
{
    public override void onAdShow()
    {
        if (ADManager.firstBanner)
        {
            ADManager.banner.setVisibility(false);
        }
    }
    public override void onAdFailed(string error)
    {
    }

    public override void onAdReady()
    {
    }

    public override void onAdClick()
    {
    }

    public override void onAdDismissed()
    {
    }

    public override void onAdReward()
    {
    }
}
