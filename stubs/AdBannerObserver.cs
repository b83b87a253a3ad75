// Stand-in for the ad banner plug-in (AdBannerObserver): no ads are fetched or shown. Initialize
// records that the banner runs, and the example's `screen` command shows it.
public static class AdBannerObserver
{
	internal static bool running;
	static string shown;

	// Stand-in only: what the banner shows, or null when it does not run.
	public static string Banner => running ? shown : null;

	public static void Initialize(string appId, string secret, float refreshSeconds)
	{
		running = true;
		shown = "ad banner for " + appId + ", refreshed every " + refreshSeconds + " s";
	}
}
