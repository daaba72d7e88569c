/*
 * Six ad events dispatched by HbAd.HbCallback; only onAdFailed carries text.
 */
using HbSdk.Type;


namespace HbSdk.Listener
{
	/// <summary>
	///广告回调接口
	/// </summary>
	public interface IHbAdListener
	{
		void onAdShow();

		void onAdFailed(string error);

		void onAdReady();

		void onAdClick();

		void onAdDismissed();

		void onAdReward();

	}
}
