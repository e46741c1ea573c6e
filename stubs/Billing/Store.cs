// Stand-in for the app store's billing service: every purchase answers unpaid. Only a test's own
// call (answerPaid is internal, seen by the tests alone) can make it answer paid.
using System;

namespace Billing
{
    public static class Store
    {
        internal static bool answerPaid;

        public static bool Purchase(string productId)
        {
            Console.WriteLine($"[store] {productId}: {(answerPaid ? "paid" : "unpaid")}");
            return answerPaid;
        }
    }
}
