// Stand-in for the rest of the Google Mobile Ads plug-in, which no registry serves here: the two types
// that the client interfaces in src/GoogleMobileAds/Common name. No ad service runs here.
namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}
}
