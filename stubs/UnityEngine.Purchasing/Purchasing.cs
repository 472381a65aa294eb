// Stand-in for the Unity IAP store (UnityEngine.Purchasing), a billing service: it holds the
// products it is given and answers unpaid. Only a test's own call to PayNextPurchase makes the
// next purchase go through.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum InitializationFailureReason { }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IPurchasingModule { }

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, storeSpecificId = id });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private static bool payNext;

		/// <summary>For a test alone: the next purchase is paid.</summary>
		public static void PayNextPurchase() => payNext = true;

		/// <summary>Hands the listener a controller that holds the builder's products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener };
			foreach (ProductDefinition d in builder.products)
			{
				store.products.all.Add(new Product { definition = d, availableToPurchase = true });
			}
			// OnInitialized is called at once, inside Initialize, and OnInitializeFailed is never
			// called, whereas the real store calls one of them later, once it has reached the
			// billing service.
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;

			public ProductCollection products { get; } = new ProductCollection();

			public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

			/// <summary>Unpaid unless a test asked for one paid purchase.</summary>
			public void InitiatePurchase(Product product)
			{
				bool paid = payNext;
				payNext = false;
				// The listener is called at once, inside InitiatePurchase, and the result of
				// ProcessPurchase is not read, whereas the real store answers later and uses that
				// result to finish the transaction.
				if (paid)
				{
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				else
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			/// <summary>Nothing is restored.</summary>
			public void RestoreTransactions(Action<bool> callback) => callback(false);
		}
	}
}
