// Stand-in for the platform's in-app billing service (the app store). Nothing can be paid for here:
// every purchase request is answered at once as not purchased.
using System;

public static class AppStore
{
	public static void Purchase(string productID, Action<bool> onResult)
	{
		onResult(false);
	}
}
