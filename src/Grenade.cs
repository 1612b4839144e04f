using UnityEngine;

/// <summary>
/// A thrown grenade: its damage, the side it hits (TargetTag) and its target. It flies to its
/// target, and is destroyed once it hits.
/// </summary>
public class Grenade : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
    public float ThrowForce = 500f;
    public float Speed = 500f;

    /// <summary>
    /// Launches the grenade at its target.
    /// </summary>
    public void Throw()
    {
        transform.LookAt(target);
        GetComponent<Rigidbody>().AddForce(transform.forward * ThrowForce);
    }

    void Update()
    {
        if (!TroopController.Fly(transform, target, TargetTag, damage, Speed))
            Destroy(gameObject);
    }
}
