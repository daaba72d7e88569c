/*
 * Payment outcomes dispatched by HbPay.HbPayCallback, each with one message string.
 */
namespace HbSdk.Listener
{
    /// <summary>
    /// 支付回调接口.
    /// </summary>
    public interface IHbPayListener
    {
        void onSuccess(string msg);
        void onFail(string msg);
        void onCancel(string msg);

    }
}
