/*
 * Spawns the first Grenades prefab at this object's position, gives its child Grenade component
 * the damage, target and target parent's tag, then throws it.
 */
using UnityEngine;

public class GrenadeController : MonoBehaviour {
	public GameObject[] Grenades;
	public GameObject IgnoreCollision;
	// Use this for initialization
	void Start () {
	
	}

	public void ThrowGrenade(Transform target, float damage){
		GameObject grenade = Instantiate (Grenades [0], this.transform.position, this.transform.localRotation) as GameObject;
		Grenade grenadeScript = grenade.gameObject.GetComponentInChildren<Grenade>();
		grenadeScript.damage = damage;
		// The target must have a parent, because its parent's tag is read here.
		grenadeScript.TargetTag = target.parent.tag;
		grenadeScript.target = target;
		grenadeScript.Throw ();
		if (IgnoreCollision) {
			Physics.IgnoreCollision (grenade.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
		}
	}
}
