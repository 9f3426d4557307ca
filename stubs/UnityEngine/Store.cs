// Stand-in for the app store's billing (Unity IAP): no store can be reached here, so it answers unpaid,
// always: a purchase fails and a restore finds nothing. Only a test's own call to AnswerPaid makes it
// answer paid; no option, setting or command of the player calls it.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        private static bool paid;

        public static void AnswerPaid() { paid = true; }

        public static void Purchase(string productId, Action<bool> done) { done(paid); }

        public static void Restore(string productId, Action<bool> done) { done(paid); }
    }
}
