/*
 * Forwards payment requests from Unity to the Android Java singleton's pay method, passing the
 * current Activity, and turns pipe-separated result strings into calls on a listener. The listener
 * is static, so the most recently constructed instance decides who receives every callback.
 */
using HbSdk.Listener;
using UnityEngine;
using HbSdk.Type;
using System;

namespace HbSdk.Pay
{
    public class HbPay : MonoBehaviour
    {
        private readonly string payMth = "pay";
        AndroidJavaObject ljObject = null;
        /// <summary>
        /// Shared by all instances; each constructor overwrites it.
        /// </summary>
        static IHbPayListener _listener;
        public HbPay(IHbPayListener listener) {
            var jo = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
            ljObject=jo.GetStatic<AndroidJavaObject>("currentHbUnity");
            _listener = listener;
        }

        /// <summary>
        /// Pay the specified paycode.
        /// </summary>
        /// <param name="paycode">Paycode.</param>
        public void pay(string paycode) {
			// An empty or null paycode, or a missing Java object, makes the call a silent no-op.
			if (ljObject != null && !string.IsNullOrEmpty(paycode)) {
				ljObject.Call (payMth, getCurrentAct (), paycode);
			}
        }

		/// <summary>
		/// Pay the specified paycode.
		/// </summary>
		/// <param name="paycode">Paycode.</param>
		public void pay(string paycode,string cpParam,string cpOrderId) {
			// The order id is required here, but cpParam may be empty and is passed through as
			// given.
			if (ljObject != null && !string.IsNullOrEmpty(paycode) && !string.IsNullOrEmpty(cpOrderId)) {
				ljObject.Call (payMth, getCurrentAct (), paycode,cpParam,cpOrderId);
			}
		}

        /// <summary>
        /// unity回调接口
        /// </summary>
        /// <param name="args">Arguments.</param>
        public virtual void HbPayCallback(string args) { 
			Debug.Log ("hb_pay_callback:" + args);
            // Expected form is event|message. For example, "onFail|timeout" calls
            // onFail("timeout"). Fewer than two fields are logged and dropped, and unknown event
            // names are ignored.
            var mArgs = args.Split('|');
            if (mArgs == null || mArgs.Length < 2) {
                Debug.Log("mArgs error!!");
                return;
            }

            // A callback that arrives before any instance has been constructed is dropped here.
            if (_listener == null) {
                Debug.Log("_listener is null");
                return;
            }

            if (mArgs[0].Equals(HbPayCallbackMtd.onSuccess.ToString()))
            {
                _listener.onSuccess(mArgs[1]);
            }
            else if (mArgs[0].Equals(HbPayCallbackMtd.onFail.ToString()))
            {
                _listener.onFail(mArgs[1]);
            }
            else if (mArgs[0].Equals(HbPayCallbackMtd.onCancel.ToString()))
            {
                _listener.onCancel(mArgs[1]);
            }
        }

		public AndroidJavaObject getCurrentAct(){
			using (var jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				return jo.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}

    }
}
