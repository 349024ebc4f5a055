/*
 * Starts store purchases by fixed index into SoomlaInventory.goods, and can load an Android Java
 * class to reach its static instance.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class UnlockItems : MonoBehaviour 
{
    public AndroidJavaClass adTest;
    public AndroidJavaObject _adTestObj;
    public AndroidJavaObject obj;

	// Use this for initialization
	void Start () 
	{
        Debug.Log("UnlockItems Script ..!");
    }

    public void loadAndroidNative()
    {
        Debug.Log("Load .jar File");
        // Resolves the Java class by name, which works only on Android builds where the class is
        // packaged.
        adTest = new AndroidJavaClass("com.peldelia.androidlib.AdsClass");
        _adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");
    }

    public void Buy_Wedding()
    {
        // Indices 0, 1 and 2 follow the order of purchaseIDs given to SoomlaInventory, so the
        // store must be initialized first.
        StoreInventory.BuyItem(SoomlaInventory.goods[0].ItemId);
    }

    public void Buy_Party()
    {
        StoreInventory.BuyItem(SoomlaInventory.goods[1].ItemId);
    }

    public void Buy_RemoveAds_ButtonClick()
    {
        StoreInventory.BuyItem(SoomlaInventory.goods[2].ItemId);
    }
}
