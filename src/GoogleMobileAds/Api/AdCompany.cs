/*
 * Two ad enums: AdCompany numbers start at 1, so its default value 0 matches no member, while
 * AdPosition starts with Top at 0.
 */
namespace GoogleMobileAds.Api
{
    // Ad companies enumeration servers.
	public enum AdCompany
    {
		Admob = 1,
		HeyzapInter = 2,
		Chartboost = 3,
		HeyzapVid = 4,
		UnityVid = 5,
		ChartboostReward = 6,
		HeyzapReward = 7
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
