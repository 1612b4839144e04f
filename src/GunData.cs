/*
 * Serializable store info and stats for one gun. The Range attributes only bound the inspector
 * sliders, and the max fields repeat each stat's upper bound: 350, 75, 8, 15 and 2.
 */
using System;
using UnityEngine;

[Serializable]
public class GunData
{
    [Range(1,12)]
    public int id = 0;
    public string name;
    
    [Range(1,2)]
    public int currency; // 1 - gold, 2 - cash.
    public int price;
    public bool isUnlocked;

    [Range(1, 350)]
    public int GunDamage = 0;
    [Range(1, 75)]
    public int GunStability = 0;
    [Range(1, 8)]
    public int GunClipSize = 0;
    [Range(1, 15)]
    public float GunZoom = 0;
    [Range(1, 2)]
    public float GunRateOfFire = 0;

    /** MAX STAT VALUES */
    public int maxGunDamage = 350;
    public int maxGunStability = 75;
    public int maxGunClipSize = 8;
    public int maxGunZoom = 15;
    public int maxGunRateOfFire = 2;
}
