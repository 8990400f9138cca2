/*
 * Gender values where Unknown is 0, so it is the default value.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
