// Stand-in for the Plugin.InAppBilling package (not served here): only the members AppStandard calls.
// A billing service: nobody has paid, so no purchase exists unless a test records one itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static InAppBillingImplementation Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation
    {
        static readonly List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();

        /// <summary>For tests only: records that the user bought the product.</summary>
        public static void AddPurchaseForTest(string productId)
        {
            lock (purchases)
            {
                purchases.Add(new InAppBillingPurchase { ProductId = productId, PurchaseToken = Guid.NewGuid().ToString(), State = PurchaseState.Purchased });
            }
        }

        public Task<bool> ConnectAsync()
        {
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>No payment can be made here: only a purchase a test recorded is returned, else null (not bought).</summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload)
        {
            lock (purchases)
            {
                return Task.FromResult(purchases.FirstOrDefault(p => p.ProductId == productId));
            }
        }

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (purchases)
            {
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(purchases.ToList());
            }
        }
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public enum ItemType
    {
        InAppPurchase
    }

    public enum PurchaseState
    {
        Purchased
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
    }
}
