namespace HbSdk.Listener
{
    /// <summary>
    /// No-op base implementation; override the results the game handles.
    /// </summary>
    public class HbPayListener : IHbPayListener
    {
        public HbPayListener()
        {
        }

        /// <summary>
        /// Raises the success event.
        /// </summary>
        /// <param name="msg">Message.</param>
        public virtual void onSuccess(string msg){

        }

		/// <summary>
		/// Raises the fail event.
		/// </summary>
		/// <param name="msg">Message.</param>
		public virtual void onFail(string msg){
		}

		/// <summary>
		/// Raises the cancel event.
		/// </summary>
		/// <param name="msg">Message.</param>
		public virtual void onCancel(string msg){
		}

    }
}
