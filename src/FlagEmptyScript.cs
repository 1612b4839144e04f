using UnityEngine;

/// <summary>
/// Marker component only; it holds no fields and its Start and Update do nothing.
/// </summary>
public class FlagEmptyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
