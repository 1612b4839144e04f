using UnityEngine;

/// <summary>
/// A thrown grenade: its damage, the side it hits (TargetTag) and its target.
/// </summary>
public class Grenade : MonoBehaviour
{
    public float damage;
    public Transform target;
    public string TargetTag;
    public float ThrowForce = 500f;

    /// <summary>
    /// Launches the grenade at its target.
    /// </summary>
    public void Throw()
    {
        transform.LookAt(target);
        GetComponent<Rigidbody>().AddForce(transform.forward * ThrowForce);
    }
}
