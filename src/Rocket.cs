using UnityEngine;

/// <summary>
/// A fired rocket: its damage, the side it hits (TargetTag) and, when it homes, its target.
/// </summary>
public class Rocket : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
}
