namespace HbSdk.Type
{
    /// <summary>
    /// 支付回调方法
    /// </summary>
    public enum HbPayCallbackMtd
    {
        /// <summary>
        /// 成功回调函数	
        /// </summary>
        onSuccess,

        /// <summary>
        /// 失败回调函数	
        /// </summary>
        onFail,

        /// <summary>
        /// 取消回调函数	
        /// </summary>
        onCancel
    }
}
