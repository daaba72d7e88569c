/*
 * Forwards payment requests from Unity to the Android-side object and turns pipe-separated result
 * strings into calls on one listener. The constructor fetches the Java object and stores the
 * listener statically; both pay overloads send the current activity first, and HbPayCallback
 * dispatches on the first field of the result.
 */
using HbSdk.Listener;
using HbSdk.Type;
using System;
using UnityEngine;

namespace HbSdk.Pay
{
    /// <summary>
    /// 支付接口
    /// </summary>
    public class HbPay : MonoBehaviour
    {
        private AndroidJavaObject ljObject;

        /// <summary>
        /// 设置支付回调
        /// </summary>
        /// <param name="listener">Listener.</param>
        public HbPay(IHbPayListener listener)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.hb.platform.unity.HbCUnity");
			ljObject=jc.GetStatic<AndroidJavaObject>("currentHbUnity");
            _listener = listener;
        }


        /// <summary>
        /// 绑定计费点并进行支付。
        /// </summary>
        /// <param name="paycode">计费点</param>
        public void pay(string paycode)
        {
            if (null != ljObject && !string.IsNullOrEmpty(paycode))
            {
                ljObject.Call(payMth, getCurrentAct(), paycode);//方法名，参数
            }
        }

        /// <summary>
        /// 绑定计费点并进行支付。
        /// </summary>
        /// <param name="paycode">计费点</param>
        public void pay(string paycode, string cpParam, string cpOrderId)
        {
            // Only paycode and cpOrderId are required; cpParam is passed through even when null or
            // empty.
            if (null != ljObject && !string.IsNullOrEmpty(paycode) && !string.IsNullOrEmpty(cpOrderId))
            {
                ljObject.Call(payMth, getCurrentAct(), paycode, cpParam, cpOrderId);//方法名，参数
            }
        }




        #region Implementation of HbPayCallback

        /// <summary>
        /// Expects outcome|message: "onFail|timeout" calls onFail("timeout"); a message holding a
        /// pipe is cut, so "onFail|a|b" delivers only "a", and an unknown outcome name calls
        /// nothing.
        /// </summary>
        public virtual void HbPayCallback(string args)
        {
            Debug.Log("hb_pay_callback:" + args);
            string[] mArgs = args.Split('|');
            if (null == mArgs || mArgs.Length < 2)
            {
                Debug.Log("mArgs error!!");
                return;
            }
            if (null == _listener)
            {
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
        #endregion Callback



        #region 私有属性

        /// <summary>
        /// Static, so the listener from the most recently constructed HbPay receives results for
        /// every instance.
        /// </summary>
        private static IHbPayListener _listener;

        private readonly string payMth = "pay";

        #endregion


        /// <summary>
        /// Looked up afresh on each call; the using block frees only the class handle.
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
