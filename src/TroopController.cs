using UnityEngine;

/// <summary>
/// A troop on the battlefield: its stats and the point that others aim at.
/// </summary>
public class TroopController : MonoBehaviour
{
    public Transform TargetPoint;
    public TroopInfo info;
}
