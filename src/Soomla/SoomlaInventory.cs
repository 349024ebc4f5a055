/*
 * Supplies the store catalogue to SoomlaStore. The constructor fills the static goods array from
 * the purchase ids, and the getters return that array along with empty currency, pack and category
 * lists.
 */
using System;
using Soomla;
using Soomla.Store;
using UnityEngine;

namespace Soomla {
    /// <summary>
    /// Defines the store assets: one lifetime good per purchase id, bought through the market.
    /// </summary>
    public class SoomlaInventory : IStoreAssets {

        /// <summary>
        /// Static, so each new instance replaces it; UnlockItems reads it by index in the order the
        /// ids were given.
        /// </summary>
        public static VirtualGood[] goods;
        public SoomlaInventory(string[] purchases)
        {
            goods = new VirtualGood[purchases.Length];
            for (int i = 0; i < purchases.Length; i++)
            {
                // Every good shares the same name, description and 0.99 market price, and only the
                // id differs.
                goods[i] = new LifetimeVG(
                    "No Ads",                                           // name
                    "Test purchase of MANAGED item.",                       // description
                    "" + purchases[i],                                // item id
                    new PurchaseWithMarket(purchases[i], 0.99));    // the way this virtual item is purchased
                Debug.Log("purchaseID:" + purchases[i]);
            }
            Debug.Log("Soomla No. of Purchase items in Goods Array: " + goods.Length);
        }
        public int GetVersion()
        {
            return 0;
        }
        public VirtualCurrency[] GetCurrencies()
        {
            // Empty arrays, so the catalogue contains goods only.
            return new VirtualCurrency[0];
        }

        public VirtualCurrencyPack[] GetCurrencyPacks()
        {
            return new VirtualCurrencyPack[0];
        }

        public VirtualCategory[] GetCategories()
        {
            return new VirtualCategory[0];
        }

        public VirtualGood[] GetGoods()
        {
            Debug.Log("Get Goods call !");
            return goods;
        }
    }
}
