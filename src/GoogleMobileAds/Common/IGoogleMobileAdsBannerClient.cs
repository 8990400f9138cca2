/*
 * Internal banner client contract: creates a view from an ad unit id, size and position, loads an
 * AdRequest into it, and shows, hides or destroys it.
 */
namespace GoogleMobileAds.Common
{
	internal interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);

		void LoadAd(GoogleMobileAds.Api.AdRequest request);

		void ShowBannerView();

		void HideBannerView();

		void DestroyBannerView();
	}
}
