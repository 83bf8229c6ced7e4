/*
 * Callbacks for banner ad events: loaded (with a precache flag), failed to load, shown and
 * clicked.
 */
namespace AppodealAds.Unity.Common
{
	public interface IBannerAdListener
	{
		void onBannerLoaded(bool isPrecache);

		void onBannerFailedToLoad();

		void onBannerShown();

		void onBannerClicked();
	}
}
