// Plain stand-in for the store's billing service (not rebuilt): it answers that nothing is paid, and
// nothing can be bought here.
using System;

public static class BillingService
{
	public const string UNPAID = "Store not available: nothing was purchased";

	public static void Initialize(Action<bool, string> onReady)
	{
		onReady(false, UNPAID);
	}
}
