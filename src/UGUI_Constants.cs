using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The menu's shared state: the scene, the chosen mission and its briefing, the event flow strings
/// reported to analytics, and the player's gold, cash and guns.
/// </summary>
public class UGUI_Constants
{
    public enum Android_Scene
    {
        MENU,
        LOADING,
        GAMEPLAY
    }

    /// <summary>
    /// Matches GunData's currency: 1 is gold and 2 is cash.
    /// </summary>
    public enum buyingType
    {
        COINS = 1,
        CASH = 2
    }

    public class DiscountedWeaponInfo
    {
        public int id;
        public int discountedbuyingAmount;
    }

    public static Android_Scene Current_Scene = Android_Scene.MENU;
    public static bool isComingFromGameplay = false;
    public static bool StoreFromMenu = false;
    public static bool CashSelected = false;

    /// <summary>
    /// Null until a promotion discounts a weapon.
    /// </summary>
    public static DiscountedWeaponInfo discountedWeaponInfo = null;

    /// <summary>
    /// Local prices by product id, empty until the store reports them.
    /// </summary>
    public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();

    public static int Selected_Level = 1;
    public static string LevelType;
    public static string MissionTitle;
    public static string Objective;
    public static string Target;
    public static string Intel;
    public static string WinMessage;
    public static string FailMessage;
    public static string Level_Message;
    public static int CashReward;
    public static int Level_XP;
    public static bool CurrentLevelRequiresSniper;

    public static string EventFlowString = "";
    public static string EventFlowString2 = "";

    public static void ReportEventFlowString()
    {
        GAEventLogger.LogDesignEvent(EventFlowString);
    }

    /// <summary>
    /// Appends and reports only when the flow already contains mustContain.
    /// </summary>
    public static void AppendIfContainsAndLog(ref string flow, string append, string mustContain)
    {
        if (flow.Contains(mustContain))
        {
            flow += append;
            GAEventLogger.LogDesignEvent(flow);
        }
    }

    public static int getPlayerCoins() { return PreferenceManager.GetCoins(); }
    public static void setPlayerCoins(int coins) { PreferenceManager.addCoins(coins - PreferenceManager.GetCoins()); }
    public static void incrementPlayerCoins(int coins) { PreferenceManager.addCoins(coins); }

    public static int getPlayerCash() { return PreferenceManager.GetCash(); }
    public static void setPlayerCash(int cash) { PreferenceManager.addCash(cash - PreferenceManager.GetCash()); }

    /// <summary>
    /// index counts from 0; a gun is unlocked when its GunData says so or it was bought.
    /// </summary>
    public static bool getIsGunUnLocked(int index)
    {
        return LoadGunData.Instance.GunDataList[index].isUnlocked || ServerPreference.GetIsWeaponPurchased(index + 1);
    }

    public static void setIsGunUnLocked(int index, bool unlocked)
    {
        ServerPreference.SetIsWeaponPurchased(index + 1, unlocked);
    }
}
