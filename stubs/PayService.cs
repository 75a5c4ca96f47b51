// Stand-in for the store's billing, which can't be had here: every purchase answers unpaid.
// Only a test may set Paid.
using System;

public static class PayService {
	public static bool Paid;

	public static void Pay(string productId, Action<bool> done){
		done(Paid);
	}
}
