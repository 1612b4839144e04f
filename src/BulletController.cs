/*
 * Fires a pooled projectile from this object's pose, clears its leftover motion, drives it toward
 * a target or straight ahead, and gives its Bullet component damage and, on a hit roll, a homing
 * target.
 */
using System;
using UnityEngine;

public class BulletController : MonoBehaviour {
	public ConstantForce[] BulletPrefab;
	public GameObject IgnoreCollision;
	private float Speed = 3000.0f;
	private float FireAccuracy = 90.0f;
	// Use this for initialization
	void Start () {
	
	}

	public void FireBullet( GameConstants.WeaponType type, Transform target, float damage, float accuracy ){
		ConstantForce rocket = PoolingSystem.Instance.InstantiateAPS ( BulletPrefab[0].name, this.transform.position, this.transform.rotation ).GetComponent<ConstantForce>();
		// Pooled objects can keep motion from an earlier use, so both velocities are zeroed first.
		rocket.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		rocket.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		// This keeps pushing along the projectile's own z axis every physics step.
		rocket.relativeForce = new Vector3( 0.0f, 0.0f, Speed );
		if (target) {
			rocket.transform.LookAt (target);

			rocket.GetComponent<Rigidbody> ().AddForce (rocket.transform.forward * GetSpeed (type));
		} else {
			rocket.GetComponent<Rigidbody> ().velocity = rocket.transform.forward * Speed;
		}
		Bullet bullet = rocket.gameObject.GetComponent<Bullet> ();
		if (target) {
			bullet.TargetTag = target.parent.tag;
		}
		bullet.damage = damage;
		// Random.value lies in 0 to 1, so an accuracy of 0.9 passes the target on about nine shots
		// in ten, and 0 never does.
		if (UnityEngine.Random.value < accuracy) {
			bullet.target = target;
		}
		if (IgnoreCollision) {
			Physics.IgnoreCollision(rocket.GetComponent<Collider>(), IgnoreCollision.GetComponent<Collider>());
		}
	}

	public float GetSpeed(GameConstants.WeaponType type) {
		if (type == GameConstants.WeaponType.TYPE1) {
			return 6000;
		} else {
			return 6000;
		}
	}
}
