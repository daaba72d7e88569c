/*
 * Sends event ids, optionally with a label, to the onEvent method of the Android-side object
 * fetched at construction, passing the current activity first.
 */
using UnityEngine;

namespace HbSdk.Umeng
{
    /// <summary>
    /// 友盟事件
    /// </summary>
    public class HbUmeng
    {
        /// <summary>
        /// If the static field was null at construction, every event is skipped without notice.
        /// </summary>
        private AndroidJavaObject ljObject;

        public HbUmeng()
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
            ljObject = jc.GetStatic<AndroidJavaObject>("currentHbUnity");
        }

        public void onEvent(string eventId, string label)
        {
            // Needs both id and label non-empty; an empty label drops the event rather than
            // falling back to the id-only form.
            if (null != ljObject && !string.IsNullOrEmpty(eventId) && !string.IsNullOrEmpty(label))
            {
                ljObject.Call(eventMth, getCurrentAct(), eventId, label);//方法名，参数
            }
        }

        public void onEvent(string eventId)
        {
            if (null != ljObject && !string.IsNullOrEmpty(eventId))
            {
                ljObject.Call(eventMth, getCurrentAct(), eventId);//方法名，参数
            }
        }

        private readonly string eventMth = "onEvent";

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
