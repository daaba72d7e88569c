/*
 * Wraps an Android-side ad object so Unity code can load, show and toggle one ad type, and routes
 * text callbacks back to C# listeners. The constructor fetches the Java object and, by ad type,
 * picks three Java method names and stores the listener in that type's static slot. loadAd, showAd
 * and setVisibility each pass the current activity first to the chosen Java method. HbCallback
 * splits a pipe-separated string, picks a listener by its first field and a callback by its
 * second. Because listener slots are static, a later instance for the same type replaces the
 * earlier listener.
 */
using HbSdk.Listener;
using HbSdk.Type;

using System;

using UnityEngine;

namespace HbSdk.Api
{
    /// <summary>
    /// 广告接口
    /// </summary>
    public class HbAd : MonoBehaviour
    {
        /// <summary>
        /// Read once in the constructor from the static currentHbUnity field of
        /// com.hb.platform.unity.HbCUnity; if it was null then, every load, show and visibility
        /// call is skipped.
        /// </summary>
        private AndroidJavaObject ljObject;

        /// <summary>
        /// Set by ad type in the constructor; for a type value outside the seven handled branches
        /// they stay null, and the matching public methods then do nothing.
        /// </summary>
        private string callShowMth;
        private string callLoadMth;
        private string callVisibilityMth;

        /// <summary>
        /// 设置广告类型及回调
        /// </summary>
        /// <param name="listener">Listener.</param>
        /// <param name="type">Ad type.</param>
        public HbAd(IHbAdListener listener, HbAdType type)
        {

            AndroidJavaClass jc = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
            ljObject = jc.GetStatic<AndroidJavaObject>("currentHbUnity");

            // Each branch sets all three method names and writes the listener to a static slot, so
            // creating a second Video ad replaces the first one's listener.
            if (HbAdType.Banner == type)
            {
                callShowMth = SHOW_BANNER;
                callLoadMth = LOAD_BANNER;
                callVisibilityMth = VISI_BANNER;

                bannerListener = listener;
            }
            else if (HbAdType.Interstial == type)
            {
                callShowMth = SHOW_INSERT;
                callLoadMth = LOAD_INSERT;
                callVisibilityMth = VISI_INSERT;

                interstitialListener = listener;
            }
            else if (HbAdType.Splash == type)
            {
                callShowMth = SHOW_SPLASH;
                callLoadMth = LOAD_SPLASH;
                callVisibilityMth = VISI_SPLASH;

                splashListener = listener;
            }
            else if (HbAdType.Video == type)
            {
                callShowMth = SHOW_VIDEO;
                callLoadMth = LOAD_VIDEO;
                callVisibilityMth = VISI_VIDEO;

                videoListener = listener;
            }
            else if (HbAdType.Infeed == type)
            {
                callShowMth = SHOW_INFEED;
                callLoadMth = LOAD_INFEED;
                callVisibilityMth = VISI_INFEED;

                infeedListener = listener;
            }
            else if (HbAdType.Feed == type)
            {
                callShowMth = SHOW_FEED;
                callLoadMth = LOAD_FEED;
                callVisibilityMth = VISI_FEED;

                feedListener = listener;
            }
            else if (HbAdType.Native == type)
            {
                callShowMth = SHOW_NATIVE;
                callLoadMth = LOAD_NATIVE;
                callVisibilityMth = VISI_NATIVE;

                nativeListener = listener;
            }

        }


        /// <summary>
        /// 展示广告
        /// </summary>
        /// <param name="hbPosId">Pelrilor position identifier.</param>
        public void showAd(string hbPosId)
        {

            Debug.Log("showAd hbPosId:" + hbPosId + " callShowMth:" + callShowMth + " ljObject:" + ljObject);

            if (null != ljObject && !string.IsNullOrEmpty(callShowMth))
            {
                // Call finds the Java method by this name and these argument types: the activity,
                // then the position id.
                ljObject.Call(callShowMth, getCurrentAct(), hbPosId);//方法名，参数
            }
        }


        /// <summary>
        /// 加载广告
        /// </summary>
        /// <param name="hbPosId">Pelrilor position identifier.</param>
        public void loadAd(string hbPosId)
        {
            Debug.Log("loadAd hbPosId:" + hbPosId + " callShowMth:" + callShowMth + " ljObject:" + ljObject);
            if (null != ljObject && !string.IsNullOrEmpty(callLoadMth))
            {
                ljObject.Call(callLoadMth, getCurrentAct(), hbPosId);//方法名，参数

            }
        }

        /// <summary>
        /// 设置广告是否可见
        /// </summary>
        /// <param name="visibility">If set to <c>true</c> visibility.</param>
        public void setVisibility(bool visibility)
        {

            if (null != ljObject && !string.IsNullOrEmpty(callVisibilityMth))
            {
                // No position id is sent here, unlike load and show; the flag goes as a boolean
                // after the activity.
                ljObject.Call(callVisibilityMth, getCurrentAct(), visibility);//方法名，参数
            }

        }



        #region 广告内容类服务接口

        /// <summary>
        /// Expects tag|callback|detail: "Video|onAdReward|" splits into three fields and calls
        /// onAdReward on videoListener, while "Video|onAdReward" has only two fields and is
        /// rejected, so the third field must be present even when empty. Fields after the third are
        /// ignored.
        /// </summary>
        public virtual void HbCallback(string args)
        {

            Debug.Log("hb_callback:" + args);

            string[] mArgs = args.Split('|');
            if (null == mArgs || mArgs.Length < 3)
            {
                Debug.Log("mArgs error!!");
                return;
            }

            // Field 0 must equal an HbAdType name as ToString gives it, such as "Banner" or
            // "Interstial"; an unknown tag or a slot never set stops here.
            IHbAdListener _listener = getListener(mArgs[0]);
            if (null == _listener)
            {
                Debug.Log("_listener is null");
                return;
            }
            Debug.Log("onAdFailedToString:" + HbAdCallbackMtd.onAdFailed);

            // Field 1 is compared with callback enum names; a name matching none falls through
            // every branch and nothing is called.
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
                // This branch matches by substring rather than equality, so any callback name
                // containing onAdFailed lands here; field 2, the error text, is read only here.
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

        private IHbAdListener getListener(string tag)
        {
            if (HbAdType.Banner.ToString().Equals(tag))
            {
                return bannerListener;
            }
            else if (HbAdType.Feed.ToString().Equals(tag))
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
            }
            return null;
        }


        #endregion Callback



        #region 私有属性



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
        /// One per ad type and shared by all HbAd instances; the constructor writes them and
        /// HbCallback reads them through getListener.
        /// </summary>
        private static IHbAdListener bannerListener;
        private static IHbAdListener interstitialListener;
        private static IHbAdListener videoListener;
        private static IHbAdListener splashListener;
        private static IHbAdListener infeedListener;
        private static IHbAdListener feedListener;
        private static IHbAdListener nativeListener;
        #endregion



        /// <summary>
        /// Reads currentActivity afresh on every call; the using block disposes only the
        /// UnityPlayer class handle, not the returned activity object.
        /// </summary>
        public AndroidJavaObject getCurrentAct()
        {
            //获取当前activity
            using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return player.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

    }
}
