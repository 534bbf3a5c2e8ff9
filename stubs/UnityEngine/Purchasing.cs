// Stand-in for Unity's in-app purchase package (UnityEngine.Purchasing): a billing service that answers unpaid; only a test's own PayForTest call makes a product paid. Not Unity's code; written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing;

public enum ProductType
{
    Consumable,
    NonConsumable,
    Subscription
}

public enum PurchaseProcessingResult
{
    Complete,
    Pending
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
    Unknown
}

public enum InitializationFailureReason
{
    PurchasingUnavailable,
    NoProductsAvailable,
    AppNotKnown
}

public interface IStoreListener
{
    void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    void OnInitializeFailed(InitializationFailureReason error);
    PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
}

public interface IStoreController
{
    ProductCollection products { get; }
    void InitiatePurchase(Product product);
}

public interface IStoreExtension
{
}

public interface IAppleExtensions : IStoreExtension
{
    void RestoreTransactions(Action<bool> callback);
}

public interface IExtensionProvider
{
    T GetExtension<T>() where T : IStoreExtension;
}

public interface IPurchasingModule
{
}

public class StandardPurchasingModule : IPurchasingModule
{
    private StandardPurchasingModule()
    {
    }

    public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
}

public class ConfigurationBuilder
{
    internal readonly List<ProductDefinition> products = new();

    private ConfigurationBuilder()
    {
    }

    public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

    public ConfigurationBuilder AddProduct(string id, ProductType type)
    {
        products.Add(new ProductDefinition(id, type));
        return this;
    }
}

public class ProductDefinition
{
    internal ProductDefinition(string id, ProductType type)
    {
        this.id = id;
        this.type = type;
    }

    public string id { get; }
    public string storeSpecificId => id;
    public ProductType type { get; }
}

public class Product
{
    internal Product(ProductDefinition definition) => this.definition = definition;

    public ProductDefinition definition { get; }
    /// <summary>
    /// Always true, whereas Unity's value follows what the store reports for the product.
    /// </summary>
    public bool availableToPurchase => true;
}

public class ProductCollection
{
    internal readonly List<Product> list = new();

    public Product WithID(string id) => list.Find(p => p.definition.id == id);
}

public class PurchaseEventArgs
{
    internal PurchaseEventArgs(Product product) => purchasedProduct = product;

    public Product purchasedProduct { get; }
}

public static class UnityPurchasing
{
    private static Store store;

    public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
    {
        store = new Store(listener);
        foreach (ProductDefinition definition in builder.products)
        {
            store.products.list.Add(new Product(definition));
        }
        // The listener is called before Initialize returns; Unity's purchasing initializes
        // asynchronously and reports later.
        listener.OnInitialized(store, store);
    }

    // For tests only: the last initialized store's listener gets the product as paid.
    public static void PayForTest(string productId)
    {
        Product product = store?.products.WithID(productId);
        if (product == null)
        {
            throw new InvalidOperationException("No initialized product '" + productId + "' to pay for");
        }
        // The returned result is ignored, so a Pending purchase is never delivered again, unlike
        // Unity, which delivers unfinished purchases again.
        store.listener.ProcessPurchase(new PurchaseEventArgs(product));
    }

    private sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal readonly IStoreListener listener;

        internal Store(IStoreListener listener) => this.listener = listener;

        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T extension ? extension : default(T);
        }

        // Nothing was ever paid here, so there is nothing to restore.
        public void RestoreTransactions(Action<bool> callback) => callback(true);
    }
}
