/*
 * Screen edges where a banner ad can be placed.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1,
	}
}
