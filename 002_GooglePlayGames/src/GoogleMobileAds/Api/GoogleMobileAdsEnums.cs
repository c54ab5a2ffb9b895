/*
 * Integer-backed enums for the ads API: a gender value and the banner screen positions, each with
 * a fixed explicit number.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender : int
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    // Determines where BannerView is placed on the screen.
    public enum AdPosition : int
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
