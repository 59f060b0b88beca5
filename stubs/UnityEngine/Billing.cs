// Stand-in for the app store's billing, written for this project: nothing can be bought here, so
// every purchase comes back unpaid. Only a test's own call may set it to answer paid.
using System;

namespace Billing
{
	public static class AppStore
	{
		internal static bool answersPaid;

		public static bool Purchase(string productId)
		{
			Console.WriteLine("[app store] " + productId + ": " + (answersPaid ? "paid" : "unpaid"));
			return answersPaid;
		}
	}
}
