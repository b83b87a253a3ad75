// Stand-in for the Android in-app billing plug-in (IABAndroid): there is no store here. It answers
// unpaid: a purchase succeeds only after a test's own call to PayNextPurchase.
using System;

public static class IABAndroid
{
	static bool payNext;

	// Raised with the product id when a purchase has been paid.
	public static event Action<string> purchaseSucceededEvent;

	public static void init(string publicKey) { }

	public static void startCheckBillingAvailableRequest() { }

	public static void purchaseProduct(string productId)
	{
		if (!payNext)
			return;
		payNext = false;
		purchaseSucceededEvent?.Invoke(productId);
	}

	// Stand-in only, for tests: the next purchase is paid.
	public static void PayNextPurchase() => payNext = true;
}
