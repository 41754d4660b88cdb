// Billing stand-in for Unity IAP (UnityEngine.Purchasing): a store that initializes with its own
// small price table and answers every purchase as unpaid. Only a caller's own ProcessPurchase call
// grants a product.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition
	{
		public string id { get; }
		public string storeSpecificId { get { return id; } }
		public ProductType type { get; }

		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	public class ProductMetadata
	{
		public decimal localizedPrice { get; }
		public string isoCurrencyCode { get; }

		public ProductMetadata(decimal price, string currency) { localizedPrice = price; isoCurrencyCode = currency; }
	}

	public class Product
	{
		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; }
		/// <summary>
		/// Always true here; in Unity IAP this reflects whether the store reported the product as
		/// purchasable.
		/// </summary>
		public bool availableToPurchase { get { return true; } }

		public Product(ProductDefinition definition, ProductMetadata metadata) { this.definition = definition; this.metadata = metadata; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; }

		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>The stand-in store's own prices.</summary>
		static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>
		{
			{ "megabundle", 9.99m }, { "removeads", 2.99m }, { "permlife2", 4.99m }, { "filllives", 1.99m }, { "fillonelife", 0.99m }
		};

		/// <summary>Answers OnInitialized on a later frame.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener);
			foreach (var d in builder.products)
				store.products.all.Add(new Product(d, new ProductMetadata(prices.TryGetValue(d.id, out var p) ? p : 0.99m, "USD")));
			UnityHost.Later(() => listener.OnInitialized(store, store));
		}

		class Store : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;

			public Store(IStoreListener listener) { this.listener = listener; }

			public ProductCollection products { get; } = new ProductCollection();

			/// <summary>Nothing is ever paid here: the purchase fails on a later frame.</summary>
			public void InitiatePurchase(Product product)
			{
				Debug.Log("[store] purchase of " + product.definition.id + " declined: unpaid");
				UnityHost.Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
			}

			/// <summary>
			/// Every extension, IAppleExtensions included, comes back as null, whereas Unity IAP
			/// returns the platform's extension object; a caller that uses the result without a
			/// check gets a NullReferenceException.
			/// </summary>
			public T GetExtension<T>() where T : IStoreExtension { return default(T); }
		}
	}
}
