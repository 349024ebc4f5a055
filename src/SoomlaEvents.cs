/*
 * Initializes the store with the purchase ids set in the Inspector and logs store events. Handlers
 * are attached to the static StoreEvents in Start and detached in OnDestroy, so a destroyed object
 * does not stay subscribed. Each handler also appends its message to s without separators, so s
 * grows into one unbroken log string.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class SoomlaEvents : MonoBehaviour {
    /// <summary>
    /// Order matters: index i becomes goods[i], which UnlockItems buys by fixed index.
    /// </summary>
    public string[] purchaseIDs ;
    private string s = "<nothing>";
	// Use this for initialization
	void Start () {
        Debug.Log("Initialize Soomla Foo Purchase Items No-" + purchaseIDs.Length);
        // Init SOOMLA Store
        SoomlaStore.Initialize(
            new SoomlaInventory(this.purchaseIDs)
            );

        // Every handler added here has a matching removal in OnDestroy; a new handler needs both.
        StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
        
        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;

        StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedErrorInStore;
    }
    void OnDestroy() {
        StoreEvents.OnMarketPurchaseStarted -= OnMarketPurchaseStarted;
        StoreEvents.OnMarketPurchase -= OnMarketPurchase;
        StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased -= OnItemPurchased;
        StoreEvents.OnUnexpectedErrorInStore -= OnUnexpectedErrorInStore;
    }
    public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
        Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
        s = s + "OnMarketPurchaseStarted: " + pvi.ItemId;
    }
    public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
        Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
        s = s + "OnItemPurchaseStarted: " + pvi.ItemId;
    }
    public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string, string> parameters) {
        Debug.Log("OnMarketPurchase: " + pvi.ItemId);
        // Expects at least three ids; with fewer, these index lookups throw.
        if(pvi.ItemId == purchaseIDs[0])
        {
            Debug.Log("Test1 Purchased Successfully !");
        }
        if (pvi.ItemId == purchaseIDs[1])
        {
            Debug.Log("Test2 Purchased Successfully !");
        }
        if (pvi.ItemId == purchaseIDs[2])
        {
            Debug.Log("Test3 Purchased Successfully !");
        }
        s = s + "OnMarketPurchase: " + pvi.ItemId;
    }
    public void OnItemPurchased(PurchasableVirtualItem pvi, string item) {
        Debug.Log("OnItemPurchased: " + pvi.ItemId);
        s = s + "OnItemPurchased: " + pvi.ItemId;
    }
    
    public void OnStoreControllerInitialized() {
        Debug.Log("OnStoreControllerInitialized");
        s += "OnStoreControllerInitialized";
    }
    public void OnUnexpectedErrorInStore(string err) {
        Debug.Log("OnUnexpectedErrorInStore" + err);
        s = s + "OnUnexpectedErrorInStore" + err;
    }
}
