using System;
namespace HbSdk.Type
{


	/// <summary>
	/// Names are compared with the first field of the pay message, so they must not be renamed.
	/// </summary>
	public enum HbPayCallbackMtd
	{
		onSuccess,//支付成功
		onFail,//支付失败
		onCancel//支付取消
	}
}
