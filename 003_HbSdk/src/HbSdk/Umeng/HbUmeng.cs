/*
 * Wraps analytics calls, namely custom events and level start, finish and fail, forwarding each by
 * name to the Android Java singleton along with the current Activity. Unlike the ad and pay
 * wrappers it is a plain class and receives no callbacks.
 */
using UnityEngine;

namespace HbSdk.Umeng
{
    public class HbUmeng
    {
        private readonly string eventMth = "onEvent";
        private readonly string startLevelMth = "startLevel";
        private readonly string finishLevelMth = "finishLevel";
        private readonly string failLevelMth = "failLevel";
        /// <summary>
        /// Read once in the constructor; when null, every method becomes a no-op.
        /// </summary>
        AndroidJavaObject ljObject = null;

        public HbUmeng() {
            var jo = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
            ljObject = jo.GetStatic<AndroidJavaObject>("currentHbUnity");
        }

        /// <summary>
        /// Both id and label must be non-empty; otherwise nothing is sent, with no fallback to the
        /// one-argument overload.
        /// </summary>
        public void onEvent(string eventId, string label)
        {
			if (ljObject != null && !string.IsNullOrEmpty(eventId) && !string.IsNullOrEmpty(label)) {
				ljObject.Call (eventMth, getCurrentAct (), eventId, label);
			}
        }

        public void onEvent(string eventId) {
			if (ljObject != null && !string.IsNullOrEmpty(eventId)) {
				ljObject.Call (eventMth, getCurrentAct (), eventId);
			}
        }

        /// <summary>
        /// The level methods share the same guard, so an empty level name is dropped without any
        /// call.
        /// </summary>
        public void startLevel(string level) {
			if (ljObject != null && !string.IsNullOrEmpty(level)) {
				ljObject.Call (startLevelMth, getCurrentAct (), level);
			}
        }

        public void finishLevel(string level) {
			if (ljObject != null && !string.IsNullOrEmpty(level)) {
				ljObject.Call (finishLevelMth, getCurrentAct (), level);
			}
        }

        public void failLevel(string level) {
			if (ljObject != null && !string.IsNullOrEmpty(level)) {
				ljObject.Call (failLevelMth, getCurrentAct (), level);
			}
        }

		/// <summary>
		/// A fresh Activity reference is fetched for each call; only the class handle is disposed.
		/// </summary>
		public AndroidJavaObject getCurrentAct(){
            using (var jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return jo.GetStatic<AndroidJavaObject>("currentActivity");
            }
		}
    }
}
