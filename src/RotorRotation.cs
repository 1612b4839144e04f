using UnityEngine;

public class RotorRotation : MonoBehaviour
{

	public float RotorRotationSpeed = 1000f;
	public Vector3 axis = Vector3.back;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Scaling by deltaTime makes the speed degrees per second, independent of frame rate.
		transform.Rotate(axis, RotorRotationSpeed * Time.deltaTime);
	}
}
