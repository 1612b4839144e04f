/*
 * Extends the troop stat record with a tank movement speed.
 */
using UnityEngine;

[System.Serializable]
public class TankInfo :TroopInfo
{

    public float MovementSpeed;


	public TankInfo () {
	}
	
	void Start () {
	
	}	
	void Update () {
	
	}
}
