// Stands in for Unity IAP's Product: only the product's id, which the store stand-in fills in.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }
}
