using UnityEngine;

/// <summary>
/// Holds only the rifle Bullet prefab reference, assigned in the Inspector.
/// </summary>
public class BulletsPrefebs : MonoBehaviour {
	public Bullet BulletRifle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
