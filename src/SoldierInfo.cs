using UnityEngine;

/// <summary>
/// Adds nothing yet to TroopInfo.
/// </summary>
public class SoldierInfo: TroopInfo {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
