using UnityEngine;

/// <summary>
/// Marker component; holds no data, so attaching it is its only effect.
/// </summary>
public class TargetCamPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
