/*
 * Keeps the menu's gun choices and per-gun upgrade stats in PlayerPrefs, and passes the latest
 * level on from PreferenceManager. Each stat of each gun uses two keys built from the stat name
 * and the gun index: a float for the value and an int for the level count. The four public stat
 * families all go through getStat, getStatLevel and upgradeStat. Each passes its STATCONSTANTS
 * minimum as the value that a gun which was never upgraded reads.
 */
using UnityEngine;
using System;

/// <summary>
/// The menu's saved gun choices and gun stats. Gun indices count from 0; a gun's stats start at
/// its STATCONSTANTS minimum and each upgrade adds a step and counts a level.
/// </summary>
public class UGUI_PreferenceManager
{
    public static int getLatestLevel()
    {
        return PreferenceManager.GetLevel();
    }

    public static int getEquipedPlane() { return PlayerPrefs.GetInt("UGUI-EQUIPED_GUN", 0); }
    public static void setEquipedPlane(int index) { PlayerPrefs.SetInt("UGUI-EQUIPED_GUN", index); }

    /// <summary>
    /// Counts from 1.
    /// </summary>
    public static int getSelectedGun() { return PlayerPrefs.GetInt("UGUI-SELECTED_GUN", 1); }
    public static void setSelectedGun(int gun) { PlayerPrefs.SetInt("UGUI-SELECTED_GUN", gun); }

    public static void setGunUpgrading(int index, int val) { PlayerPrefs.SetInt("UGUI-GUN_UPGRADING" + index, val); }

    /// <summary>
    /// DateTime.MinValue when no promotion runs.
    /// </summary>
    public static DateTime getPromoTimer()
    {
        // The timer is kept as text holding a DateTime.ToBinary value. An absent key reads as the
        // empty default and gives MinValue, while text that is not a long makes long.Parse throw a
        // FormatException.
        string time = PlayerPrefs.GetString("UGUI-PROMO_TIMER", "");
        return time == "" ? DateTime.MinValue : DateTime.FromBinary(long.Parse(time));
    }

    /// <summary>
    /// A gun that was never upgraded has no saved key, so it reads its STATCONSTANTS minimum; with
    /// GunMinDamage all 1, an untouched gun's damage reads 1.
    /// </summary>
    static float getStat(string stat, int index, float minimum)
    {
        return PlayerPrefs.GetFloat("UGUI-GUN_" + stat + index, minimum);
    }

    /// <summary>
    /// For gun 3's zoom the key is "UGUI-GUN_ZOOM_LEVEL3", and the count starts at 0 while unset.
    /// </summary>
    static int getStatLevel(string stat, int index)
    {
        return PlayerPrefs.GetInt("UGUI-GUN_" + stat + "_LEVEL" + index, 0);
    }

    /// <summary>
    /// The current value, or the minimum when unset, is read before the step is added, so the first
    /// upgrade builds on the minimum. For example, damage 1 with step 10 saves 11 and level 1, and
    /// the next upgrade saves 21 and level 2. Value and level are separate keys, written one after
    /// the other.
    /// </summary>
    static void upgradeStat(string stat, int index, float step, float minimum)
    {
        PlayerPrefs.SetFloat("UGUI-GUN_" + stat + index, getStat(stat, index, minimum) + step);
        PlayerPrefs.SetInt("UGUI-GUN_" + stat + "_LEVEL" + index, getStatLevel(stat, index) + 1);
    }

    /// <summary>
    /// index selects entries of STATCONSTANTS' 29-entry arrays, so only 0 to 28 work here; any
    /// other index throws IndexOutOfRangeException before PlayerPrefs is read.
    /// </summary>
    public static float getAirGunDamage(int index) { return getStat("DAMAGE", index, STATCONSTANTS.GunMinDamage[index]); }
    public static int getAirGunDamageLevel(int index) { return getStatLevel("DAMAGE", index); }
    public static void upgradeAirGunDamage(int index, float step) { upgradeStat("DAMAGE", index, step, STATCONSTANTS.GunMinDamage[index]); }

    public static float getAirGunStability(int index) { return getStat("STABILITY", index, STATCONSTANTS.GunMinStability[index]); }
    public static int getAirGunStabilityLevel(int index) { return getStatLevel("STABILITY", index); }
    public static void upgradeAirGunStability(int index, float step) { upgradeStat("STABILITY", index, step, STATCONSTANTS.GunMinStability[index]); }

    public static float getAirGunZoom(int index) { return getStat("ZOOM", index, STATCONSTANTS.GunMinZoom[index]); }
    public static int getAirGunZoomLevel(int index) { return getStatLevel("ZOOM", index); }
    public static void upgradeAirGunZoom(int index, float step) { upgradeStat("ZOOM", index, step, STATCONSTANTS.GunMinZoom[index]); }

    public static float getAirGunCapacity(int index) { return getStat("CAPACITY", index, STATCONSTANTS.GunMinCapacity[index]); }
    public static int getAirGunCapacityLevel(int index) { return getStatLevel("CAPACITY", index); }
    public static void upgradeAirGunCapacity(int index, float step) { upgradeStat("CAPACITY", index, step, STATCONSTANTS.GunMinCapacity[index]); }
}
