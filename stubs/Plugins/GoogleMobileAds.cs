// Stand-in for the Google Mobile Ads plug-in types that src/ names (nothing is shown).
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
