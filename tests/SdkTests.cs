/*
 * Exercises the ad, pay and Umeng wrappers end to end: each test calls a wrapper, then checks the
 * call strings logged in HbCUnity.calls and the listener events that came back. Answers return as
 * pipe-separated strings sent by SendMessage to the HBCallObj object, either from the bridge after
 * Host.Frame or sent directly by a test. The constructor rebuilds the scene and clears the shared
 * log before every test, because xUnit makes a new instance per test. HbCUnity.payAnswer chooses
 * the reply to a pay call.
 */
using System.Collections.Generic;
using HbSdk.Api;
using HbSdk.Listener;
using HbSdk.Pay;
using HbSdk.Type;
using HbSdk.Umeng;
using UnityEngine;
using UnityEngine.Android;
using Xunit;

/// <summary>
/// The SDK against the bridge stand-in, its answers reaching the game's helpers on HBCallObj.
/// </summary>
public class SdkTests
{
    /// <summary>
    /// Logs each ad callback as a short word, with failures carrying their error text, so whole
    /// event sequences can be compared in order.
    /// </summary>
    class AdRecorder : HbAdListener
    {
        public readonly List<string> got = new List<string>();
        public override void onAdShow() { got.Add("show"); }
        public override void onAdFailed(string error) { got.Add("failed:" + error); }
        public override void onAdReady() { got.Add("ready"); }
        public override void onAdClick() { got.Add("click"); }
        public override void onAdDismissed() { got.Add("dismissed"); }
        public override void onAdReward() { got.Add("reward"); }
    }

    /// <summary>
    /// Logs each pay result as kind:message so results and their texts can be checked together.
    /// </summary>
    class PayRecorder : HbPayListener
    {
        public readonly List<string> got = new List<string>();
        public override void onSuccess(string msg) { got.Add("success:" + msg); }
        public override void onFail(string msg) { got.Add("fail:" + msg); }
        public override void onCancel(string msg) { got.Add("cancel:" + msg); }
    }

    readonly GameObject callObj;

    /// <summary>
    /// Scene 100 must create an object named HBCallObj holding both helpers, because the tests'
    /// SendMessage calls find their receivers on it; the Find comes after Start, once the scene
    /// exists.
    /// </summary>
    public SdkTests()
    {
        Host.Reset();
        Host.RegisterScene(100, () => new GameObject("HBCallObj", typeof(HbAdHelper), typeof(HbPayHelper)));
        Host.Start(100);
        callObj = GameObject.Find("HBCallObj");
        // HbCUnity state is static and outlives each test, so the log is cleared and the pay
        // answer reset to a failure here.
        HbCUnity.calls.Clear();
        HbCUnity.payAnswer = "onFail|unpaid";
    }

    [Fact]
    public void AdCallsReachTheBridgeAndItsAnswersTheListener()
    {
        AdRecorder video = new AdRecorder();
        HbAd ad = new HbAd(video, HbAdType.Video);
        ad.loadAd("pos1");
        ad.setVisibility(true);
        // Loading yields ready after a frame; showing a video then yields show, reward and
        // dismissed, as the second assertion expects.
        Host.Frame();
        ad.showAd("pos1");
        Host.Frame();
        Assert.Equal(new[] { "loadVideo(activity, pos1)", "visibilityVideo(activity, True)", "showVideo(activity, pos1)" }, HbCUnity.calls);
        Assert.Equal(new[] { "ready", "show", "reward", "dismissed" }, video.got);
    }

    [Fact]
    public void EachAdTypeSendsItsOwnMethodNames()
    {
        // Interstial is sent as Insert; every other type uses its own name in the load, show and
        // visibility method names.
        Dictionary<HbAdType, string> names = new Dictionary<HbAdType, string>
        {
            { HbAdType.Banner, "Banner" }, { HbAdType.Interstial, "Insert" }, { HbAdType.Splash, "Splash" }, { HbAdType.Video, "Video" },
            { HbAdType.Infeed, "Infeed" }, { HbAdType.Native, "Native" }, { HbAdType.Feed, "Feed" },
        };
        foreach (KeyValuePair<HbAdType, string> type in names)
        {
            HbCUnity.calls.Clear();
            HbAd ad = new HbAd(new AdRecorder(), type.Key);
            ad.loadAd("p");
            ad.showAd("p");
            ad.setVisibility(false);
            Assert.Equal(new[] { "load" + type.Value + "(activity, p)", "show" + type.Value + "(activity, p)", "visibility" + type.Value + "(activity, False)" }, HbCUnity.calls);
        }
    }

    [Fact]
    public void CallbackParsingDispatchesByTypeAndName()
    {
        AdRecorder banner = new AdRecorder();
        new HbAd(banner, HbAdType.Banner);
        // onAdUnknown matches no listener method and adds nothing.
        foreach (string name in new[] { "onAdReady", "onAdClick", "onAdDismissed", "onAdReward", "onAdShow", "onAdUnknown" })
        {
            callObj.SendMessage("HbCallback", "Banner|" + name + "|x");
        }
        // Only the third field is passed on, so this gives failed:timeout; a message with no third
        // field, an unknown type, or a type in the wrong case is dropped.
        callObj.SendMessage("HbCallback", "Banner|onAdFailed|timeout|more");
        callObj.SendMessage("HbCallback", "Banner|onAdShow");
        callObj.SendMessage("HbCallback", "Rocket|onAdShow|x");
        callObj.SendMessage("HbCallback", "banner|onAdShow|x");
        Assert.Equal(new[] { "ready", "click", "dismissed", "reward", "show", "failed:timeout" }, banner.got);
    }

    [Fact]
    public void ATypeWithNoListenerIsDroppedAndALaterAdReplacesTheListener()
    {
        // A type with no listener registered is ignored without error.
        callObj.SendMessage("HbCallback", "Feed|onAdShow|");
        AdRecorder first = new AdRecorder();
        AdRecorder second = new AdRecorder();
        new HbAd(first, HbAdType.Splash);
        // Each new HbAd registers its listener for its type, replacing the earlier one, so only
        // second hears the Splash callback.
        new HbAd(second, HbAdType.Splash);
        callObj.SendMessage("HbCallback", "Splash|onAdShow|");
        Assert.Empty(first.got);
        Assert.Equal(new[] { "show" }, second.got);
    }

    [Fact]
    public void PayReachesTheBridgeWhichAnswersUnpaid()
    {
        PayRecorder listener = new PayRecorder();
        HbPay pay = new HbPay(listener);
        pay.pay("code1");
        pay.pay("code2", "param", "order2");
        pay.pay("code3", null, "order3");
        // An empty code, or an empty order with a param, sends nothing; a null param is logged as
        // null. Each of the three sent calls gets one payAnswer reply after the frame.
        pay.pay("");
        pay.pay("code4", "param", "");
        Host.Frame();
        Assert.Equal(new[] { "pay(activity, code1)", "pay(activity, code2, param, order2)", "pay(activity, code3, null, order3)" }, HbCUnity.calls);
        Assert.Equal(new[] { "fail:unpaid", "fail:unpaid", "fail:unpaid" }, listener.got);
    }

    [Fact]
    public void PayCallbackDispatchesEachResult()
    {
        PayRecorder listener = new PayRecorder();
        HbPay pay = new HbPay(listener);
        HbCUnity.payAnswer = "onSuccess|paid";
        pay.pay("code");
        Host.Frame();
        // A message with no text after the result, or an unknown result such as onRefund, is
        // dropped.
        callObj.SendMessage("HbPayCallback", "onCancel|back");
        callObj.SendMessage("HbPayCallback", "onFail|declined");
        callObj.SendMessage("HbPayCallback", "onSuccess");
        callObj.SendMessage("HbPayCallback", "onRefund|x");
        Assert.Equal(new[] { "success:paid", "cancel:back", "fail:declined" }, listener.got);
    }

    [Fact]
    public void UmengSendsEventsAndLevelsButNoEmptyValues()
    {
        HbUmeng umeng = new HbUmeng();
        umeng.onEvent("e1");
        umeng.onEvent("e2", "label");
        // An empty or null event, or an empty label, drops the whole call rather than falling back
        // to the shorter form; empty or null level names are dropped too.
        umeng.onEvent("");
        umeng.onEvent("e3", "");
        umeng.onEvent(null, "label");
        umeng.startLevel("4");
        umeng.finishLevel("4");
        umeng.failLevel("5");
        umeng.startLevel("");
        umeng.finishLevel(null);
        umeng.failLevel("");
        Assert.Equal(new[] { "onEvent(activity, e1)", "onEvent(activity, e2, label)", "startLevel(activity, 4)", "finishLevel(activity, 4)", "failLevel(activity, 5)" }, HbCUnity.calls);
    }
}
