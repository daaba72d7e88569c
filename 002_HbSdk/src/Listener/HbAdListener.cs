/*
 * Gives every ad callback an empty virtual body, so a listener can subclass this and override only
 * the events it needs; any callback left alone is ignored.
 */
using HbSdk.Type;

namespace HbSdk.Listener
{
    /// <summary>
    /// 广告回调接口类
    /// </summary>
    public class HbAdListener : IHbAdListener
    {
        public virtual void onAdShow()
        {
        }

        public virtual void onAdFailed(string error)
        {
        }

        public virtual void onAdReady()
        {
        }

        public virtual void onAdClick()
        {
        }

        public virtual void onAdDismissed()
        {
        }

        public virtual void onAdReward()
        {
        }
    }
}
