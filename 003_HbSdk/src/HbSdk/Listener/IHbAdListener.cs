/*
 * Contract for ad event callbacks. HbAd.HbCallback calls these after matching the event name sent
 * from the Java side, passing the error text to onAdFailed.
 */
using System;
namespace HbSdk.Listener
{
    public interface IHbAdListener
    {

        /**
	     * 广告展示
	     */
        void onAdShow();

        /**
         * 显示失败
         * @param error
         */
        void onAdFailed(String error);

        /**
         * 加载应答
         */
        void onAdReady();

        /**
         * 广告被点击
         */
        void onAdClick();

        /**
         * 广告被关闭
         */
        void onAdDismissed();

        /**
         * 视频发放回调
         */
        void onAdReward();
    }
}
