// Stand-in for Unity's bridge to Java: a class name maps to the C# stand-in of that Java class
// (UnityPlayer's activity, the SDK's HbCUnity), and Call reaches it by method name.
using System.Collections.Generic;
using UnityEngine.Android;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        internal readonly IJavaObject target;

        internal AndroidJavaObject(IJavaObject target)
        {
            this.target = target;
        }

        public void Call(string methodName, params object[] args)
        {
            target.Call(methodName, args);
        }

        public override string ToString()
        {
            return target.GetType().Name;
        }

        /// <summary>
        /// The stand-in holds no JNI reference, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, IJavaObject> statics = new Dictionary<string, IJavaObject>
        {
            { "com.unity3d.player.UnityPlayer.currentActivity", new UnityPlayerActivity() },
            { "com.hb.platform.unity.HbCUnity.currentHbUnity", HbCUnity.current },
        };

        readonly string className;

        public AndroidJavaClass(string className) : base(null)
        {
            this.className = className;
        }

        /// <summary>
        /// A static field the Java side has not set reads as null.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return statics.TryGetValue(className + "." + fieldName, out IJavaObject o) ? (T)new AndroidJavaObject(o) : null;
        }
    }
}

namespace UnityEngine.Android
{
    public interface IJavaObject
    {
        void Call(string methodName, object[] args);
    }

    /// <summary>
    /// Stand-in for the Android activity: a back press ends the program.
    /// </summary>
    public class UnityPlayerActivity : IJavaObject
    {
        public void Call(string methodName, object[] args)
        {
            if (methodName == "onBackPressed")
            {
                Host.Quit();
            }
        }
    }
}
