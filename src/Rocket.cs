using UnityEngine;

/// <summary>
/// A fired rocket: its damage, the side it hits (TargetTag) and, when it homes, its target. It flies
/// to its target, and is destroyed once it hits or misses.
/// </summary>
public class Rocket : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
    public float Speed = 8000f;

    void Update()
    {
        if (!TroopController.Fly(transform, target, TargetTag, damage, Speed))
            Destroy(gameObject);
    }
}
