using UnityEngine;

/// <summary>
/// A fired bullet: its damage, the side it hits (TargetTag) and, when it homes, its target.
/// </summary>
public class Bullet : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
}
