namespace HbSdk.Listener
{
    /// <summary>
    /// Each callback receives the second field of the native message.
    /// </summary>
    public interface IHbPayListener
    {
        /// <summary>
        /// Raises the success event.
        /// </summary>
        /// <param name="msg">Message.</param>
        void onSuccess(string msg);

		/// <summary>
		/// Raises the fail event.
		/// </summary>
		/// <param name="msg">Message.</param>
		void onFail(string msg);

		/// <summary>
		/// Raises the cancel event.
		/// </summary>
		/// <param name="msg">Message.</param>
		void onCancel(string msg);

    }
}
