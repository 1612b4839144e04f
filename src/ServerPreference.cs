using UnityEngine;

/// <summary>
/// The purchase side of the player's balances and bought weapons. There is no server: these are
/// the same saved values that PreferenceManager keeps.
/// </summary>
public class ServerPreference
{
    public static int GetGold() { return PreferenceManager.GetCoins(); }
    public static void AddGold(int gold) { PreferenceManager.addCoins(gold); }

    public static int GetCash() { return PreferenceManager.GetCash(); }
    public static void AddCash(int cash) { PreferenceManager.addCash(cash); }

    public static int GetXP() { return PreferenceManager.GetCurrentXP(); }

    /// <summary>
    /// weaponId counts from 1.
    /// </summary>
    public static bool GetIsWeaponPurchased(int weaponId) { return PlayerPrefs.GetInt("AA3D-WEAPON_PURCHASED" + weaponId, 0) == 1; }
    public static void SetIsWeaponPurchased(int weaponId, bool purchased) { PlayerPrefs.SetInt("AA3D-WEAPON_PURCHASED" + weaponId, purchased ? 1 : 0); }
}
