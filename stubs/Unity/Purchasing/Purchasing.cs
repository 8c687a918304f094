// Stand-in for the outside in-app purchase package Unity IAP (UnityEngine.Purchasing), which is not
// available here: only the types and members the game's InitAppShopping calls.
// It is a billing stand-in that is never paid:
// - UnityPurchasing.Initialize succeeds, answered on the next frame (the stand-in frame loop, after the
//   Update messages), as a store answers later: listener.OnInitialized(controller, extensions), or
//   OnInitializeFailed(NoProductsAvailable) when the builder holds no product.
// - controller.InitiatePurchase(product) is answered on the next frame too, and fails as declined:
//   listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); a second purchase
//   started while one waits for its answer fails with ExistingPurchasePending; a null product is only
//   logged.
// - Only a test's own call of the stand-in-only StandInBilling.ApproveNextPurchase() makes the next
//   purchase started after it succeed: listener.ProcessPurchase(args) with that product and a made-up
//   transaction id. There is no key or other way round it.
// - Answers to a listener that is a destroyed Unity object are dropped. EngineLoop.Reset drops the
//   pending answers and disarms the approval.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseFailureReason { ExistingPurchasePending, PaymentDeclined }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum ProductType { Consumable }

    public class ProductDefinition
    {
        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }
        public ProductType type { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }

        public ProductDefinition definition { get; private set; }
        /// <summary>Null until a purchase of it succeeds.</summary>
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        readonly List<Product> m_products = new List<Product>();

        internal ProductCollection(IEnumerable<ProductDefinition> definitions)
        {
            foreach (var d in definitions) m_products.Add(new Product(d));
        }

        internal int Count { get { return m_products.Count; } }

        /// <summary>The product with that id, or null.</summary>
        public Product WithID(string id)
        {
            foreach (var p in m_products)
                if (p.definition.id == id) return p;
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        /// <summary>Kept only: the stand-in store never defers a purchase.</summary>
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule sInstance = new StandardPurchasingModule();

        StandardPurchasingModule() { }

        public static StandardPurchasingModule Instance() { return sInstance; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> m_products = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            m_products.RemoveAll(p => p.id == id);
            m_products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null || builder == null)
            {
                Debug.LogError("Unity IAP stand-in: Initialize needs a listener and a builder.");
                return;
            }
            var store = new StandInStore(listener, builder.m_products);
            StandInStore.Later(store, listener, () =>
            {
                if (store.products.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>
    /// Stand-in only, for tests; not part of Unity IAP. The billing stand-in declines every purchase
    /// unless a test arms it with this.
    /// </summary>
    public static class StandInBilling
    {
        /// <summary>Test-only: the next purchase started after this call succeeds (once).</summary>
        public static void ApproveNextPurchase() { StandInStore.sApproveNext = true; }
    }

    /// <summary>The stand-in store: controller and extensions in one; not part of Unity IAP.</summary>
    internal sealed class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        sealed class Answer
        {
            public int frame;
            public IStoreListener listener;
            public StandInStore store;
            public Action action;
        }

        static readonly List<Answer> sAnswers = new List<Answer>();
        internal static bool sApproveNext;
        static int sTransactions;

        readonly IStoreListener m_listener;
        readonly ProductCollection m_products;
        Product m_pending;

        static StandInStore()
        {
            EngineLoop.AfterUpdate += Step;
            EngineLoop.Resetting += Clear;
        }

        internal StandInStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            m_listener = listener;
            m_products = new ProductCollection(definitions);
        }

        public ProductCollection products { get { return m_products; } }

        public void InitiatePurchase(Product product)
        {
            if (product == null)
            {
                Debug.LogWarning("Unity IAP stand-in: Trying to purchase a null Product.");
                return;
            }
            if (m_pending != null)
            {
                Later(null, m_listener, () => m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending));
                return;
            }
            bool approved = sApproveNext;
            sApproveNext = false;
            m_pending = product;
            Later(this, m_listener, () =>
            {
                if (!approved)
                {
                    m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                product.transactionID = "STANDIN-TXN-" + (++sTransactions).ToString("D6");
                var result = m_listener.ProcessPurchase(new PurchaseEventArgs(product));
                Debug.Log("Unity IAP stand-in: purchase " + product.definition.id + " " + product.transactionID + " " + result);
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T ext ? ext : default(T);
        }

        public void RegisterPurchaseDeferredListener(Action<Product> callback) { }

        /// <summary>Delivers an answer on the next frame; a store's pending purchase ends with it.</summary>
        internal static void Later(StandInStore store, IStoreListener listener, Action action)
        {
            sAnswers.Add(new Answer { frame = Time.frameCount, listener = listener, store = store, action = action });
        }

        static void Step()
        {
            foreach (var a in sAnswers.ToArray())
            {
                if (a.frame == Time.frameCount) continue;
                sAnswers.Remove(a);
                if (a.store != null) a.store.m_pending = null;
                if (a.listener is Object o && o == null) continue;
                try { a.action(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        static void Clear()
        {
            foreach (var a in sAnswers)
                if (a.store != null) a.store.m_pending = null;
            sAnswers.Clear();
            sApproveNext = false;
        }
    }
}
