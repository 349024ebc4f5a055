// Stand-in for the Soomla store (Soomla.Store), the billing service. Initialize keeps the assets;
// BuyItem finds the good and starts its market purchase. The market answers unpaid, so no purchase
// follows; only a test replaces that answer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		VirtualGood[] GetGoods();
	}

	public class PurchaseWithMarket {
		public readonly string productId;
		public readonly double price;
		public PurchaseWithMarket(string productId, double price) { this.productId = productId; this.price = price; }
	}

	public class PurchasableVirtualItem {
		public readonly string Name, Description, ItemId;
		public readonly PurchaseWithMarket PurchaseType;
		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType) {
			Name = name; Description = description; ItemId = itemId; PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public static class SoomlaStore {
		internal static IStoreAssets assets;
		public static void Initialize(IStoreAssets storeAssets) { assets = storeAssets; }
	}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<string> OnUnexpectedErrorInStore = delegate { };
	}

	public static class StoreInventory {
		// The market's answer to a purchase: unpaid.
		public static Func<PurchasableVirtualItem, bool> market = item => false;

		public static void BuyItem(string itemId) {
			var good = SoomlaStore.assets.GetGoods().FirstOrDefault(g => g.ItemId == itemId);
			if (good == null) {
				StoreEvents.OnUnexpectedErrorInStore("no item " + itemId);
				return;
			}
			StoreEvents.OnMarketPurchaseStarted(good);
			if (!market(good)) return;
			StoreEvents.OnMarketPurchase(good, good.PurchaseType.productId, new Dictionary<string, string>());
			StoreEvents.OnItemPurchased(good, good.PurchaseType.productId);
		}
	}
}
