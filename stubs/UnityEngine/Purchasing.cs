// Stand-in for Unity IAP (UnityEngine.Purchasing): no app store. The store answers every purchase
// unpaid (failed). Only a test's own call may set StandInStore.AnswerPaid to make it answer paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending,
    }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            // Both module arguments are ignored and the builder starts empty, whereas Unity uses
            // the modules to choose the store.
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The stand-in store is ready at once.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StandInStore store = new StandInStore(listener, builder.Products);
            // This stub never raises OnInitializeFailed, and the callback runs inside the
            // Initialize call, while Unity reports initialization asynchronously.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store that answers purchases: unpaid unless a test sets AnswerPaid.</summary>
    public class StandInStore : IStoreController, IExtensionProvider
    {
        /// <summary>Test hook only: no start, setting or command sets it.</summary>
        public static bool AnswerPaid;

        private readonly IStoreListener listener;
        private readonly List<ProductDefinition> products;

        internal StandInStore(IStoreListener listener, List<ProductDefinition> products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(string productId)
        {
            ProductDefinition definition = products.Find(p => p.id == productId);
            if (definition == null)
            {
                listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, ProductType.Consumable)), PurchaseFailureReason.ProductUnavailable);
            }
            else if (AnswerPaid)
            {
                // The Pending or Complete result is ignored here, whereas Unity keeps a Pending
                // purchase open until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(new Product(definition)));
            }
            else
            {
                listener.OnPurchaseFailed(new Product(definition), PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
