// Stand-ins for the services a phone build reaches and this machine cannot: the ad service, the
// app store and the Android bridge. None of them is the real service; each logs what it is asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// Supported unless a test switches it off; ready once initialized. A shown rewarded ad reports
	/// reportedResult, Finished unless a test sets another.
	/// </summary>
	public static class Advertisement
	{
		public static bool isSupported = true;
		public static ShowResult reportedResult = ShowResult.Finished;
		public static bool isInitialized { get; private set; }

		internal static void Reset ()
		{
			isSupported = true;
			reportedResult = ShowResult.Finished;
			isInitialized = false;
		}

		public static void Initialize (string gameId)
		{
			Debug.Log ("Ad service: initialized for " + gameId);
			isInitialized = true;
		}

		public static bool IsReady () { return isInitialized; }
		public static bool IsReady (string placementId) { return isInitialized; }

		public static void Show ()
		{
			Debug.Log ("Ad service: interstitial shown");
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Debug.Log ("Ad service: " + placementId + " shown, " + reportedResult);
			options.resultCallback (reportedResult);
		}
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		NonConsumable = 1
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined = 3
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public class ProductDefinition
	{
		public string id, storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product> ();

		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IExtensionProvider { }

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection ();

		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }

		public ConfigurationBuilder AddProduct (string id, ProductType type)
		{
			products.all.Add (new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
			return this;
		}
	}

	/// <summary>
	/// The store answers unpaid: every purchase fails, unless a test's own call to
	/// ApprovePurchasesForThisTest has made it approve.
	/// </summary>
	public static class UnityPurchasing
	{
		private static bool approve;

		public static void ApprovePurchasesForThisTest () { approve = true; }

		internal static void Reset () { approve = false; }

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			listener.OnInitialized (store, store);
		}

		private class Store : IStoreController, IExtensionProvider
		{
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }

			public void InitiatePurchase (Product product)
			{
				if (approve) listener.ProcessPurchase (new PurchaseEventArgs { purchasedProduct = product });
				else listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}

namespace UnityEngine
{
	/// <summary>
	/// There is no Android here: each call is logged with its class, method and arguments, and a
	/// new bridge object stands for any object asked for. A static string read is its own name.
	/// </summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className, params object[] args) : this (className)
		{
			Log ("new", args);
		}

		internal AndroidJavaObject (string className) { this.className = className; }

		protected void Log (string method, object[] args)
		{
			Debug.Log ("Android: " + className + "." + method + "(" + string.Join (", ", args) + ")");
		}

		protected T Answer<T> (string name)
		{
			if (typeof (T) == typeof (string)) return (T) (object) (className + "." + name);
			return typeof (T) == typeof (AndroidJavaObject) ? (T) (object) new AndroidJavaObject (name) : default (T);
		}

		public void Call (string methodName, params object[] args) { Log (methodName, args); }

		public T Call<T> (string methodName, params object[] args)
		{
			Log (methodName, args);
			return Answer<T> (methodName);
		}

		public override string ToString () { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string fieldName) { return Answer<T> (fieldName); }

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Log (methodName, args);
			return Answer<T> (methodName);
		}
	}
}
