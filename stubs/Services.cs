// Stand-ins for the analytics service and the app store's billing, which can't be had here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string eventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics " + eventName + " " + string.Join(" ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}

namespace UnityEngine.Purchasing
{
	// Every purchase answers unpaid, unless a test's own call sets Paid.
	public static class Store
	{
		public static bool Paid;

		public static bool Purchase(string productId)
		{
			Debug.Log("Store " + productId + (Paid ? " paid" : " unpaid"));
			return Paid;
		}
	}
}
