/*
 * Bridges Unity to an Android ad layer. Each instance is bound to one ad type, and its show, load
 * and visibility calls are forwarded by method name to a Java singleton together with the current
 * Activity. Results come back as a pipe-separated string passed to HbCallback, which picks the
 * listener by ad-type name and calls the matching event. Listeners are held in static fields, one
 * per ad type, so the constructor for a type must run before that type's callbacks arrive. A later
 * instance of the same type replaces the earlier listener for every instance.
 */
using HbSdk.Listener;
using UnityEngine;
using HbSdk.Type;

namespace HbSdk.Api
{
    public class HbAd : MonoBehaviour
    {
        /// <summary>
        /// Java method names, three per ad type; the constructor copies one triple into the call
        /// fields below.
        /// </summary>
        private readonly string SHOW_BANNER = "showBanner";
        private readonly string LOAD_BANNER = "loadBanner";
        private readonly string VISI_BANNER = "visibilityBanner";

        private readonly string SHOW_INSERT = "showInsert";
        private readonly string LOAD_INSERT = "loadInsert";
        private readonly string VISI_INSERT = "visibilityInsert";

        private readonly string SHOW_SPLASH = "showSplash";
        private readonly string LOAD_SPLASH = "loadSplash";
        private readonly string VISI_SPLASH = "visibilitySplash";

        private readonly string SHOW_VIDEO = "showVideo";
        private readonly string LOAD_VIDEO = "loadVideo";
        private readonly string VISI_VIDEO = "visibilityVideo";

        private readonly string SHOW_INFEED = "showInfeed";
        private readonly string LOAD_INFEED = "loadInfeed";
        private readonly string VISI_INFEED = "visibilityInfeed";

        private readonly string SHOW_FEED = "showFeed";
        private readonly string LOAD_FEED = "loadFeed";
        private readonly string VISI_FEED = "visibilityFeed";

        private readonly string SHOW_NATIVE = "showNative";
        private readonly string LOAD_NATIVE = "loadNative";
        private readonly string VISI_NATIVE = "visibilityNative";

        /// <summary>
        /// Read once from a static field of the Java class at construction; when it is null, every
        /// forwarding method does nothing.
        /// </summary>
        AndroidJavaObject ljObject = null;
        /// <summary>
        /// Static, so a callback reaches the right listener whichever instance receives HbCallback;
        /// there is one slot per ad type.
        /// </summary>
        static IHbAdListener bannerListener;
        static IHbAdListener interstitialListener;
        static IHbAdListener videoListener;
        static IHbAdListener splashListener;
        static IHbAdListener infeedListener;
        static IHbAdListener feedListener;
        static IHbAdListener nativeListener;

        /// <summary>
        /// These stay null if the type matches no branch, which makes the three public calls silent
        /// no-ops.
        /// </summary>
        string callShowMth = null;
        string callLoadMth = null;
        string callVisibilityMth = null;

        public HbAd(IHbAdListener listener,HbAdType type) {
            var jo = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
            ljObject=jo.GetStatic<AndroidJavaObject>("currentHbUnity");
            if (type == HbAdType.Banner) {
                callShowMth = SHOW_BANNER;
                callLoadMth = LOAD_BANNER;
                callVisibilityMth = VISI_BANNER;
                bannerListener = listener;
            }
            else if (type == HbAdType.Interstial) {
                callShowMth = SHOW_INSERT;
                callLoadMth = LOAD_INSERT;
                callVisibilityMth = VISI_INSERT;
                interstitialListener = listener;
            }
            else if (type == HbAdType.Splash)
            {
                callShowMth = SHOW_SPLASH;
                callLoadMth = LOAD_SPLASH;
                callVisibilityMth = VISI_SPLASH;
                splashListener = listener;
            }
            else if (type == HbAdType.Video)
            {
                callShowMth = SHOW_VIDEO;
                callLoadMth = LOAD_VIDEO;
                callVisibilityMth = VISI_VIDEO;
                videoListener = listener;
            }
            else if (type == HbAdType.Infeed)
            {
                callShowMth = SHOW_INFEED;
                callLoadMth = LOAD_INFEED;
                callVisibilityMth = VISI_INFEED;
                infeedListener = listener;
            }
            else if (type == HbAdType.Feed)
            {
                callShowMth = SHOW_FEED;
                callLoadMth = LOAD_FEED;
                callVisibilityMth = VISI_FEED;
                feedListener = listener;
            }
            else if (type == HbAdType.Native)
            {
                callShowMth = SHOW_NATIVE;
                callLoadMth = LOAD_NATIVE;
                callVisibilityMth = VISI_NATIVE;
                nativeListener = listener;
            }
        }

        /// <summary>
        /// 显示广告
        /// </summary>
        /// <param name="hbPosId">新渠道的开发者平台广告位Id</param>
        public void showAd(string hbPosId) {
            Debug.Log("showAd hbPosId:"+hbPosId+" callShowMth:"+callShowMth+" ljObject:"+ljObject);
            // The current Activity is looked up again on each call and passed first, followed by
            // the position id.
            if (ljObject != null && !string.IsNullOrEmpty(callShowMth)) {
                ljObject.Call(callShowMth, getCurrentAct(), hbPosId);
            }
            

        }

        /// <summary>
        /// 加载广告
        /// </summary>
        /// <param name="hbPosId"></param>
        public void loadAd(string hbPosId) {
            Debug.Log("loadAd hbPosId:" + hbPosId + " callShowMth:" + callShowMth + " ljObject:" + ljObject);
            if (ljObject != null && !string.IsNullOrEmpty(callLoadMth)) {
                ljObject.Call(callLoadMth, getCurrentAct(), hbPosId);
            }
        }

		/// <summary>
		/// 控制横幅显示隐藏
		/// </summary>
		/// <param name="visibility">visibility ture:显示 false：隐藏.</param>
        public void setVisibility(bool visibility) {
            // Forwards to the visibility method of whatever type this instance was built with, not
            // only banners, passing the bool as the second argument.
            if (ljObject != null && !string.IsNullOrEmpty(callVisibilityMth)) {
                ljObject.Call(callVisibilityMth, getCurrentAct(), visibility);
            }
        }

        /// <summary>
        /// unity回调接口
        /// </summary>
        /// <param name="args">Arguments.</param>
        public virtual void HbCallback(string args) { 
			Debug.Log ("hb_callback:" + args);
            // Expected form is tag|event|detail. For example, "Video|onAdReward|x" selects
            // videoListener and calls onAdReward. Fewer than three fields are logged and dropped,
            // so even events without detail need a third field.
            var mArgs = args.Split('|');
            if (mArgs == null || mArgs.Length < 3)
            {
                Debug.Log("mArgs error!!");
                return;
            }
            // The tag must equal an HbAdType name exactly, case included; unknown tags give null
            // and the callback is dropped.
            var _listener = getListener(mArgs[0]);

            if (_listener == null)
            {
                Debug.Log("_listener is null");
                return;
            }

            Debug.Log("onAdFailedToString:" + HbAdCallbackMtd.onAdFailed.ToString());

            // Event names are compared with enum names. Failure alone uses Contains, so any event
            // name containing "onAdFailed" reports failure with the third field as the error text.
            // Unrecognised names are ignored.
            if (mArgs[1].Equals(HbAdCallbackMtd.onAdReady.ToString()))
            {
                _listener.onAdReady();
            }
            else if (mArgs[1].Equals(HbAdCallbackMtd.onAdClick.ToString()))
            {
                _listener.onAdClick();
            }
            else if (mArgs[1].Equals(HbAdCallbackMtd.onAdDismissed.ToString()))
            {
                _listener.onAdDismissed();
            }
            else if (mArgs[1].Contains(HbAdCallbackMtd.onAdFailed.ToString()))
            {
                _listener.onAdFailed(mArgs[2]);
            }
            else if (mArgs[1].Equals(HbAdCallbackMtd.onAdReward.ToString()))
            {
                _listener.onAdReward();
            }
            else if (mArgs[1].Equals(HbAdCallbackMtd.onAdShow.ToString()))
            {
                _listener.onAdShow();
            }

        }

        /// <summary>
        /// Maps the tag to its static listener by comparing it with each HbAdType enum name in
        /// turn.
        /// </summary>
        IHbAdListener getListener(string tag) {
            if (HbAdType.Banner.ToString().Equals(tag))
            {
                return bannerListener;
            }
            else if(HbAdType.Feed.ToString().Equals(tag))
            {
                return feedListener;
            }
            else if (HbAdType.Infeed.ToString().Equals(tag))
            {
                return infeedListener;
            }
            else if (HbAdType.Interstial.ToString().Equals(tag))
            {
                return interstitialListener;
            }
            else if (HbAdType.Native.ToString().Equals(tag))
            {
                return nativeListener;
            }
            else if (HbAdType.Splash.ToString().Equals(tag))
            {
                return splashListener;
            }
            else if (HbAdType.Video.ToString().Equals(tag))
            {
                return videoListener;
            }return null;
        }


        public AndroidJavaObject getCurrentAct()
        {
            // The using block disposes only the class handle; the returned Activity reference is
            // left to the caller.
            using (var jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return jo.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

    }
}
