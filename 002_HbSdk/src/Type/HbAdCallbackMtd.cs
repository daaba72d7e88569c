using System;

namespace HbSdk.Type
{
    /// <summary>
    /// 广告回调方法
    /// </summary>
    public enum HbAdCallbackMtd
    {
        /// <summary>
        /// 广告展示
        /// </summary>
        onAdShow,

        /// <summary>
        /// 广告准备完毕
        /// </summary>
        onAdReady,

        /// <summary>
        /// 加载广告失败
        /// </summary>
        onAdFailed,

        /// <summary>
        /// 广告被点击
        /// </summary>
        onAdClick,

        /// <summary>
        /// 广告被关闭
        /// </summary>
        onAdDismissed,

        /// <summary>
        /// 广告奖励
        /// </summary>
        onAdReward
    }

    /// <summary>
    /// 广告类型
    /// </summary>
    public enum HbAdType
    {
        /// <summary>
        /// 横幅
        /// </summary>
        Banner,

        /// <summary>
        /// 插屏
        /// </summary>
        Interstial,

        /// <summary>
        /// 开屏
        /// </summary>
        Splash,

        /// <summary>
        /// 视频
        /// </summary>
        Video,

        /// <summary>
        /// 混插
        /// </summary>
        Infeed,

        /// <summary>
        /// 原生
        /// </summary>
        Native,

        /// <summary>
        /// 信息流
        /// </summary>
        Feed
    }
}
