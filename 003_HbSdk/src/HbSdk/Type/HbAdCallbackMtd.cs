using System;
namespace HbSdk.Type
{
    /// <summary>
    /// Member names are sent to and matched against the native side as text, so renaming one breaks
    /// routing.
    /// </summary>
    public enum HbAdType
    {
        Banner,//横幅
        Interstial,//插页
        Splash,//开屏
        Video,//视频
        Infeed,//原生信息流
        Native,//开发者自己做交互
        Feed//提供封装好的一套UI
    }

    /// <summary>
    /// Names are compared as text with the native callback name; renaming breaks dispatch.
    /// </summary>
    public enum HbAdCallbackMtd {
        onAdShow,//广告展示
        onAdReady,//广告加载完毕
        onAdFailed,//广告加载或者展示失败
		onAdClick,//广告被点击
        onAdDismissed,//广告关闭
        onAdReward//视频广告播放完毕且关闭后发放奖励
    }
}
