// Stand-in for Unity IAP (UnityEngine.Purchasing) - not the real billing service. The store
// initialises at once; a purchase answers unpaid (OnPurchaseFailed, PaymentDeclined) unless a test
// has set StandardPurchasingModule.PayForTests, and then ProcessPurchase gets the product.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public enum InitializationFailureReason
	{
	}

	public interface IPurchasingModule
	{
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		/// <summary>Set by a test's own call only: while true, a purchase is paid.</summary>
		public static bool PayForTests = false;

		/// <summary>
		/// Each call makes a new module here, where Unity IAP returns one shared instance.
		/// </summary>
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			definitions.Add(new ProductDefinition(id, id, type));
			return this;
		}
	}

	public class ProductDefinition
	{
		/// <summary>
		/// The type argument is dropped here, whereas Unity IAP keeps it in the definition's type
		/// property.
		/// </summary>
		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}

		public string id { get; private set; }
		public string storeSpecificId { get; private set; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}

		public ProductDefinition definition { get; private set; }
		/// <summary>
		/// Every product is purchasable in this stub; in Unity IAP this reflects what the store
		/// reported.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		readonly List<Product> products = new List<Product>();

		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			foreach (ProductDefinition definition in definitions)
				products.Add(new Product(definition));
		}

		public Product WithID(string id)
		{
			foreach (Product product in products)
				if (product.definition.id == id)
					return product;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// Initialize here calls OnInitialized at once and never OnInitializeFailed, unlike
			// Unity IAP, which answers asynchronously after reaching the store.
			StoreController controller = new StoreController(listener, new ProductCollection(builder.definitions));
			listener.OnInitialized(controller, controller);
		}

		class StoreController : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;

			public StoreController(IStoreListener listener, ProductCollection products)
			{
				this.listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(string productId)
			{
				Product product = products.WithID(productId);
				if (product == null)
				{
					Debug.Log("Unable to purchase unknown product with id: " + productId);
					return;
				}
				// The store answers after its own purchase dialog: on a later frame, once the finger
				// that tapped buy has left the game's screen.
				if (StandardPurchasingModule.PayForTests)
					EngineHost.AnswerLater(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
				else
					EngineHost.AnswerLater(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
			}

		}
	}
}
