// Stand-in for Unity IAP (UnityEngine.Purchasing) with its store. No store is here: the store
// answers every purchase unpaid. Only a test's own call to Store.PayForTest makes it pay.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.FirstOrDefault(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product)
        {
            purchasedProduct = product;
        }

        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The type is ignored and every product is marked purchasable at once, whereas Unity
            // IAP sets availableToPurchase from the store's product data.
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store.current = new Store(listener, builder.products);
            // OnInitialized runs inside this call, with the new Store as both controller and
            // extensions, whereas Unity IAP reports it later, once the store has answered.
            listener.OnInitialized(Store.current, Store.current);
        }
    }

    public class Store : IStoreController, IExtensionProvider
    {
        internal static Store current;
        readonly IStoreListener listener;

        internal Store(IStoreListener listener, ProductCollection products)
        {
            this.listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; }

        public void InitiatePurchase(Product product)
        {
            Host.Record("store: purchase " + product.definition.id + " unpaid");
            listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }

        // A test's own call: the store takes payment for the product.
        public static void PayForTest(string productId)
        {
            var product = current.products.WithID(productId);
            Host.Record("store: purchase " + productId + " paid");
            current.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }
    }
}
