// Stand-in for the SDK's native bridge com.hb.platform.unity.HbCUnity, with a plain stand-in of
// the ad network and a billing stand-in that answers unpaid. Every call is recorded and printed;
// answers reach the GameObject HBCallObj on the next frame, as Unity's UnitySendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Android
{
    public class HbCUnity : IJavaObject
    {
        public static readonly HbCUnity current = new HbCUnity();

        /// <summary>
        /// Every call as "method(arg, ...)", the activity written as "activity".
        /// </summary>
        public static readonly List<string> calls = new List<string>();

        /// <summary>
        /// The billing stand-in answers unpaid; only a test's own call may change this.
        /// </summary>
        public static string payAnswer = "onFail|unpaid";

        /// <summary>
        /// The ad network answers every load and show with onAdFailed while a test sets this.
        /// </summary>
        public static bool adsFail;

        // The native method names use Insert where the SDK's ad type is named Interstial.
        static readonly Dictionary<string, string> adTypes = new Dictionary<string, string>
        {
            { "Banner", "Banner" }, { "Insert", "Interstial" }, { "Splash", "Splash" }, { "Video", "Video" },
            { "Infeed", "Infeed" }, { "Feed", "Feed" }, { "Native", "Native" },
        };

        public void Call(string methodName, object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject ? "activity" : a == null ? "null" : a.ToString())) + ")";
            calls.Add(call);
            Host.log("HbCUnity." + call);
            if (methodName == "pay")
            {
                Answer("HbPayCallback", payAnswer);
            }
            else if (adsFail && (methodName.StartsWith("load") || methodName.StartsWith("show")) && adTypes.ContainsKey(methodName.Substring(4)))
            {
                Answer("HbCallback", adTypes[methodName.Substring(4)] + "|onAdFailed|no fill");
            }
            else if (methodName.StartsWith("load") && adTypes.ContainsKey(methodName.Substring(4)))
            {
                Answer("HbCallback", adTypes[methodName.Substring(4)] + "|onAdReady|");
            }
            else if (methodName.StartsWith("show") && adTypes.ContainsKey(methodName.Substring(4)))
            {
                string type = adTypes[methodName.Substring(4)];
                Answer("HbCallback", type + "|onAdShow|");
                if (type == "Video")
                {
                    Answer("HbCallback", type + "|onAdReward|");
                }
                if (type == "Video" || type == "Interstial")
                {
                    Answer("HbCallback", type + "|onAdDismissed|");
                }
            }
        }

        static void Answer(string method, string message)
        {
            Host.OnNextFrame(() =>
            {
                GameObject receiver = GameObject.Find("HBCallObj");
                if (receiver == null)
                {
                    Host.log("UnitySendMessage: HBCallObj not found for " + message);
                    return;
                }
                receiver.SendMessage(method, message);
            });
        }
    }
}
