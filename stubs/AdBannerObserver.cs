// Stand-in for the ad banner plug-in (AdBannerObserver): no ads are fetched or shown. Initialize
// records that the banner runs, and the example's `screen` command shows it.
public static class AdBannerObserver
{
	// Stand-in only: what the banner shows, or null while it does not run.
	public static string Banner { get; internal set; }

	public static void Initialize(string appId, string secret, float refreshSeconds) =>
		Banner = "ad banner for " + appId + ", refreshed every " + refreshSeconds + " s";
}
