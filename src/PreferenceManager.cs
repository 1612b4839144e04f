/*
 * Keeps every saved value in PlayerPrefs under keys given one common prefix by GetInt and SetInt.
 * Each getter supplies the value returned when its key was never saved. The profile JSON, the fuel
 * and the close time bypass these helpers but use the same prefix. The mission progress, LEVEL,
 * and the player's level, CURRENT_LEVEL, are separate keys, and GetCurrentLevel and
 * GetXPLimitToLevelUp only return the values of other getters.
 */
using UnityEngine;
using System;

/// <summary>
/// Every saved setting and progress value, on PlayerPrefs, with the values a new player starts
/// with: sound, music and notifications on, mission and player level 1, a full fuel tank.
/// </summary>
public class PreferenceManager
{
    static int GetInt(string key, int defaultValue)
    {
        // The prefix is added here, so GetInt("LEVEL", 1) reads the key "AA3D-LEVEL" and returns 1
        // when that key is absent.
        return PlayerPrefs.GetInt("AA3D-" + key, defaultValue);
    }

    static void SetInt(string key, int val)
    {
        PlayerPrefs.SetInt("AA3D-" + key, val);
    }

    //___ XP and levels ___

    public static int GetTotalXP() { return GetInt("TOTAL_XP", 0); }
    /// <summary>
    /// Nothing in this class ties TOTAL_XP to CURRENT_XP; each is written only by its own setter.
    /// </summary>
    public static void SetTotalXP(int val) { SetInt("TOTAL_XP", val); }

    public static int GetCurrentXP() { return GetInt("CURRENT_XP", 0); }
    public static void SetCurrentXP(int val) { SetInt("CURRENT_XP", val); }

    /// <summary>
    /// A new player needs 100 XP for the first level-up.
    /// </summary>
    public static int GetNextLevelUpXP() { return GetInt("NEXT_LEVEL_UP_XP", 100); }
    public static void SetNextLevelUpXP(int val) { SetInt("NEXT_LEVEL_UP_XP", val); }

    public static int GetXPLimitToLevelUp()
    {
        return GetNextLevelUpXP();
    }

    /// <summary>
    /// The player's level.
    /// </summary>
    public static int GetCurrentLevelNumber() { return GetInt("CURRENT_LEVEL", 1); }
    public static void SetCurrentLevelNumber(int val) { SetInt("CURRENT_LEVEL", val); }

    public static int GetCurrentLevel()
    {
        return GetCurrentLevelNumber();
    }

    /// <summary>
    /// The mission progress: the highest unlocked mission, counted from 1.
    /// </summary>
    public static int GetLevel() { return GetInt("LEVEL", 1); }
    public static void SetLevel(int val) { SetInt("LEVEL", val); }

    //___ Gold and cash ___

    public static int GetCoins() { return GetInt("COINS", 0); }
    /// <summary>
    /// Reads, adds and writes back, so 120 coins plus 30 gives 150; a negative amount lowers the
    /// balance.
    /// </summary>
    public static void addCoins(int coins) { SetInt("COINS", GetCoins() + coins); }

    public static int GetCash() { return GetInt("CASH", 0); }
    public static void addCash(int cash) { SetInt("CASH", GetCash() + cash); }

    /// <summary>
    /// One key per level, such as "AWARDED_GOLD3" for level 3, read as 0 until set.
    /// </summary>
    public static int GetHasAwardedGold(int level) { return GetInt("AWARDED_GOLD" + level, 0); }
    public static void SetHasAwardedGold(int level, int val) { SetInt("AWARDED_GOLD" + level, val); }

    //___ Settings ___

    public static int GetSoundOn() { return GetInt("SOUND", 1); }
    public static void SetSoundOn(int val) { SetInt("SOUND", val); }

    public static int GetMusicOn() { return GetInt("MUSIC", 1); }
    public static void SetMusicOn(int val) { SetInt("MUSIC", val); }

    public static int GetNotificationOn() { return GetInt("NOTIFICATION", 1); }
    public static void SetNotificationOn(int val) { SetInt("NOTIFICATION", val); }

    public static int GetFacebookLiked() { return GetInt("FACEBOOK_LIKED", 0); }
    public static void SetFacebookLiked(int val) { SetInt("FACEBOOK_LIKED", val); }

    public static int GetAdsRemoved() { return GetInt("ADS_REMOVED", 0); }
    public static void SetAdsRemoved(int val) { SetInt("ADS_REMOVED", val); }

    public static int GetGodMode() { return GetInt("GOD_MODE", 0); }
    public static void SetGodMode(int val) { SetInt("GOD_MODE", val); }

    public static int GetIsFirstLaunch() { return GetInt("FIRST_LAUNCH", 1); }
    public static void SetIsFirstLaunch(int val) { SetInt("FIRST_LAUNCH", val); }

    /// <summary>
    /// Stored as 1 once tried; no method here sets it back to 0.
    /// </summary>
    public static bool getOneTimeChopperOfferTried() { return GetInt("CHOPPER_OFFER_TRIED", 0) == 1; }
    public static void setOneTimeChopperOfferTried() { SetInt("CHOPPER_OFFER_TRIED", 1); }

    //___ Tutorials ___

    public static int GetGamePlayTutorialComplete() { return GetInt("GAMEPLAY_TUTORIAL", 0); }
    public static void SetGamePlayTutorialComplete(int val) { SetInt("GAMEPLAY_TUTORIAL", val); }

    public static int GetTutorialComplete() { return GetInt("TUTORIAL", 0); }
    public static void SetTutorialComplete(int val) { SetInt("TUTORIAL", val); }

    public static int GetWorkshopTutorialComplete() { return GetInt("WORKSHOP_TUTORIAL", 0); }
    public static void SetWorkshopTutorialComplete(int val) { SetInt("WORKSHOP_TUTORIAL", val); }

    /// <summary>
    /// Only read here, with 0 when unset.
    /// </summary>
    public static int GetCompletedTutorial3() { return GetInt("TUTORIAL3", 0); }

    //___ Profile and fuel ___

    public static string GetPlayerData() { return PlayerPrefs.GetString("AA3D-PLAYER_DATA", ""); }
    public static void SetPlayerData(string json) { PlayerPrefs.SetString("AA3D-PLAYER_DATA", json); }

    /// <summary>
    /// Saved as a float, with 1 when unset.
    /// </summary>
    public static float getFuelValue() { return PlayerPrefs.GetFloat("AA3D-FUEL", 1f); }
    public static void setFuelValue(float val) { PlayerPrefs.SetFloat("AA3D-FUEL", val); }

    /// <summary>
    /// DateTime.MinValue when no close time was saved.
    /// </summary>
    public static DateTime getGameCloseTime()
    {
        string time = PlayerPrefs.GetString("AA3D-CLOSE_TIME", "");
        // The close time is kept as DateTime.ToBinary's long, written as a string; FromBinary
        // restores both the time and its Kind. A stored string that is not a number makes
        // long.Parse throw.
        return time == "" ? DateTime.MinValue : DateTime.FromBinary(long.Parse(time));
    }

    public static void setGameCloseTime()
    {
        // Saves the local time at the moment of the call.
        PlayerPrefs.SetString("AA3D-CLOSE_TIME", DateTime.Now.ToBinary().ToString());
    }
}
