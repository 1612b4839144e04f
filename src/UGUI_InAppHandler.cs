/*
 * Holds the store product IDs and the amount each one grants, and sends purchases and restores
 * through AppStore. Each purchase method passes a product ID to AppStore.Purchase. Its callback
 * then credits gold or cash through ServerPreference, or removes ads, and raises InAppCompleted;
 * if payment did not go through, it raises InAppCanceled. Removing ads sets a shared static flag,
 * saves it through PlayerPreferenceManager and raises AdStatusRecieved. Start keeps the component
 * across scene loads and requests local prices into UGUI_Constants.InApp_PriceList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

public class UGUI_InAppHandler : MonoBehaviour
{
    public static bool ShouldQueryInventory = false;
    
    public static string[] InAppIDsGold = new string[] {
        "ahsgems1",
        "ahsgems2",        
        "ahsgems3",        
        "ahsgems4",        
        "ahsgems5",        
        "ahsgems6",        
        "ahsgems7",        
        "ahsgems8",
    };
    
    public static string[] InAppIDsCash = new string[] {
        "ahsgold1",
        "ahsgold2",        
        "ahsgold3",        
        "ahsgold4",        
        "ahsgold5",        
        "ahsgold6",        
        "ahsgold7",        
        "ahsgold8",
    };
    
    public const string InAppID_AdRemoval = "cysalin.noads";
    
    /// <summary>
    /// Matched to InAppIDsGold by index, so Purchase_Gold(2) buys "ahsgems3" and adds 80.
    /// </summary>
    public static int[] GoldQuantities = new int[] {
        15,
        40,
        80,
        160,
        250,
        450,
        700,
        1000,
    };
    
    /// <summary>
    /// Matched to InAppIDsCash by index, so Purchase_Cash(0) buys "ahsgold1" and adds 2070.
    /// </summary>
    public static int[] CashQuantities = new int[] {
        2070,
        5520,
        11040,
        22080,
        34500,
        62100,
        96600,
        138000,
    };
    
    public static bool areAdsDisabled = false;
    
    /// <summary>
    /// The empty default delegate lets these events be raised with no subscribers.
    /// ContinuePurchased and AirstrikePurchased have no default, so they stay null until something
    /// subscribes.
    /// </summary>
    public static event System.Action<bool> AdStatusRecieved = delegate { };
    public static event System.Action<int> CashPurchased = delegate { };
    
    public static event System.Action ContinuePurchased;
    public static event System.Action AirstrikePurchased;
    
    public static event System.Action InAppCanceled = delegate { };
    public static event System.Action InAppCompleted = delegate { };
    
    private bool doneInit;
    
    private bool shownOnce;
    
    public void Start()
    {
        // Keeps this object alive when a new scene loads.
        DontDestroyOnLoad(this);
        initialize();
    }
    
    static bool initialized = false;
    
    /// <summary>
    /// Asks the app store for the local price of every product, for the in-app screen.
    /// </summary>
    public static void initialize()
    {
        // The request array lists the eight gold IDs, then the eight cash IDs, then ad removal.
        // Each returned price overwrites the list entry for its ID.
        AppStore.RequestPrices(InAppIDsGold.Concat(InAppIDsCash).Append(InAppID_AdRemoval).ToArray(), (Dictionary<string, string> prices) => {
            foreach (KeyValuePair<string, string> price in prices) { UGUI_Constants.InApp_PriceList[price.Key] = price.Value; }
        });
    }
    
    void OnEnable()
    {

    }
    
    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
    }
    
    void OnDisable()
    {
        
    }
    
    void OnDestroy()
    {
        
    }
    
    void itemDataRequestFailedEvent()
    {
    }
    
    void purchaseUpdatesRequestFailedEvent()
    {
    }
    
    void onSdkAvailableEvent(bool isTestMode)
    {
    }
    
    void onGetUserIdResponseEvent(string userId)
    {
    }

//  =======================================================
#region Custom Behaviors
//  =======================================================

    public static void Purchase_AdRemoval()
    {
        AppStore.Purchase(InAppID_AdRemoval, (bool paid) => {
            if (paid) { RemoveAds(); InAppCompleted(); } else { InAppCanceled(); }
        });
    }
    
    public static void Purchase_Gold(int id)
    {
        // id indexes both arrays and must be 0 to 7. Any other value throws
        // IndexOutOfRangeException before the store is called.
        AppStore.Purchase(InAppIDsGold[id], (bool paid) => {
            if (paid) { ServerPreference.AddGold(GoldQuantities[id]); InAppCompleted(); } else { InAppCanceled(); }
        });
    }
    
    public static void Purchase_Cash(int id)
    {
        AppStore.Purchase(InAppIDsCash[id], (bool paid) => {
            // The amount passed to CashPurchased is the same amount just credited.
            if (paid) { ServerPreference.AddCash(CashQuantities[id]); CashPurchased(CashQuantities[id]); InAppCompleted(); } else { InAppCanceled(); }
        });
    }

    static void RemoveAds()
    {
        areAdsDisabled = true;
        PlayerPreferenceManager.SetHasRemovedAds(true);
        AdStatusRecieved(true);
    }

//  =======================================================
#endregion

//  =======================================================
#region Update to check for Restored Purchases
//  =======================================================

    public static void RestorePurchases()
    {
        // Length is 8 + 8 + 1 = 17: ad removal at index 0, gold IDs at 1 to 8, cash IDs at 9 to
        // 16.
        string[] iaps = new string[InAppIDsGold.Length + InAppIDsCash.Length + 1];
        iaps[0] = InAppID_AdRemoval;
        InAppIDsGold.CopyTo(iaps, 1);
        InAppIDsCash.CopyTo(iaps, InAppIDsGold.Length + 1);	
        AppStore.Restore(iaps, (string id) => {
            // Only ad removal acts on a restore; restored gold and cash IDs reach the callback but
            // nothing happens.
            if (id == InAppID_AdRemoval) { RemoveAds(); }
        });
    }

//  =======================================================
#endregion
}
