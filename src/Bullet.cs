using UnityEngine;

/// <summary>
/// A fired bullet: its damage, the side it hits (TargetTag) and, when it homes, its target. It flies
/// to its target, and goes back to the pool once it hits or misses.
/// </summary>
public class Bullet : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
    public float Speed = 3000f;

    void OnEnable()
    {
        // A pooled bullet starts each shot without an earlier shot's target.
        target = null;
    }

    void Update()
    {
        if (!TroopController.Fly(transform, target, TargetTag, damage, Speed))
            gameObject.SetActive(false);
    }
}
