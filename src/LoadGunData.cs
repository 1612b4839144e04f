using UnityEngine;

/// <summary>
/// The store's guns, set in the inspector, in NewStoreScript.GunIDForGunMoveCounter order.
/// </summary>
public class LoadGunData : MonoBehaviour
{
    public static LoadGunData Instance;
    public GunData[] GunDataList;

    void Awake()
    {
        Instance = this;
    }
}
