using UnityEngine;

/// <summary>
/// The menu tutorial's hints.
/// </summary>
public class Sniper3DMenuTutorialManager : MonoBehaviour
{
    public GameObject WeaponSwipeHint;

    public void ForceWeaponSwipe()
    {
        WeaponSwipeHint.SetActive(true);
    }
}
