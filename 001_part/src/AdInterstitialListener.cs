/*
 * Handles interstitial ad callbacks; apart from logging, both failure and dismissal clear
 * GameButton.isClicked and move the game to the next level.
 */
using HbSdk.Api;
using HbSdk.Listener;
using UnityEngine;

public class AdInterstitialListener : HbAdListener
{
    public override void onAdShow()
    {
        Debug.Log("Ad onAdShow...");
    }

    public override void onAdFailed(string error)
    {
        // A failed ad still advances the game, so the player moves on whether or not an ad
        // appears.
        GameButton.isClicked = false;
        MyGameManager.instance.NextLevel();
    }

    public override void onAdReady()
    {
        Debug.Log("Ad onAdReady...");
    }

    public override void onAdClick()
    {
        Debug.Log("Ad onAdClick...");
    }

    public override void onAdDismissed()
    {
        GameButton.isClicked = false;
        MyGameManager.instance.NextLevel();
    }

    public override void onAdReward()
    {
        Debug.Log("Ad onAdReward...");
    }
}
