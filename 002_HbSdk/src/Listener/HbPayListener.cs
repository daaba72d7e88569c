/*
 * Empty virtual defaults for the three payment outcomes, so a subclass overrides only those it
 * handles.
 */
namespace HbSdk.Listener
{
    /// <summary>
    /// 支付回调接口类
    /// </summary>
    public class HbPayListener : IHbPayListener
    {
        public virtual void onSuccess(string msg)
        {
        }

        public virtual void onFail(string msg)
        {
        }

        public virtual void onCancel(string msg)
        {

        }
    }
}
