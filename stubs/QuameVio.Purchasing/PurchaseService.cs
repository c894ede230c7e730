// Stands in for the store's billing service: no store is reached, and every purchase answers unpaid.
using System;
using UnityEngine.Purchasing;

namespace QuameVio.Purchasing
{
    public class PurchaseService
    {
        public static readonly PurchaseService Instance = new PurchaseService();

        /// <summary>
        /// Set only by the tests' own calls, to play a store that took the payment.
        /// </summary>
        internal bool answerPaid;

        public void PurchaseProduct(string sku, Action<string, Product, bool, Action> onResult)
        {
            if (!answerPaid)
            {
                onResult(sku, null, false, null);
                return;
            }

            var product = new Product {definition = new ProductDefinition {id = sku}};
            onResult(sku, product, true, () => UnityEngine.Debug.Log("Store: fulfilled " + sku));
        }
    }
}
