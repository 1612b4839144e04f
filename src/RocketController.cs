/*
 * Spawns a projectile from the first prefab at this object's position and rotation, turns it to
 * face the target, and pushes it with a force taken from GetSpeed. It then copies the damage and
 * the target's parent tag onto the Rocket component. Homing onto the target is granted only by a
 * random roll against accuracy.
 */
using UnityEngine;

public class RocketController : MonoBehaviour {

    public GameObject[] Rocket;
    float Speed = 6000f;
    float FireAccuracy = 90f;

    public GameObject IgnoreCollision;

    void Start() {

    }

    public void FireRocket(GameConstants.WeaponType type, Transform target, float damage, float accuracy) {

        var rocket = Instantiate(Rocket[0], transform.position, transform.localRotation) as GameObject;

        if (target != null)
        {
            rocket.transform.LookAt(target);
            rocket.GetComponent<Rigidbody>().AddForce(rocket.transform.forward * GetSpeed(type));
        }
        else {
            // With no target the rocket faces world +Z from its spawn point.
            rocket.transform.LookAt(rocket.transform.position + Vector3.forward);
            rocket.GetComponent<Rigidbody>().AddForce(rocket.transform.forward * GetSpeed(type));
        }


        Rocket r = rocket.gameObject.GetComponent<Rocket>();
        r.damage = damage;
        if (target != null)
        {
            // Uses the tag of the target's parent, so the target transform needs a parent.
            r.TargetTag = target.parent.tag;
        }

        // Random.value is between 0 and 1, so an accuracy of 0.75 assigns the target about three
        // times in four.
        if (UnityEngine.Random.value < accuracy)
        {
            r.target = target;
        }

        if (IgnoreCollision != null)
        {
            // Keeps the new rocket from colliding with the given object's collider.
            Physics.IgnoreCollision(rocket.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
        }
    }

    /// <summary>
    /// Returns 8000 for every weapon type.
    /// </summary>
    public float GetSpeed(GameConstants.WeaponType type){
        if(type == GameConstants.WeaponType.TYPE1){
            return 8000f;     
        }

        return 8000f;
    }
}
