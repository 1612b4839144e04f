/*
 * Steers a rig from input: joystick values yaw it and step it forward or back, the left and right
 * handlers yaw it about world up, and up and down pitch its child Main Camera.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	public float MovementSpeed 	= 1.0f;
	public float RotationSpeed 	= 1.0f;

	public float Torque = 40f;
	public float UpdownSpeed = 0.3f;

	void Start ()
	{
	}

	public void HandleJoystickMovedEvent( Vector2 v )
	{
		transform.Rotate( new Vector3( 0, v.x*RotationSpeed, 0  ) );

		// Only the sign of v.y counts, and zero does not move.
		if(v.y>0)
		{
			transform.Translate( Vector3.forward * Time.deltaTime * MovementSpeed );
		}
		else if(v.y<0)
		{
			transform.Translate( Vector3.back * Time.deltaTime * MovementSpeed );
		}
	}

	public void OnCameraLeft(float factor)
	{
		float value = (Torque * factor);
		// World space keeps the yaw about the global vertical even when the rig is tilted.
		transform.Rotate(0, value, 0, Space.World);
	}
	
	public void OnCameraRight(float factor)
	{
		float value = (Torque * factor);
		transform.Rotate(0, value, 0, Space.World);
	}
	
	public void OnCameraUp(float factor)
	{
		// Only the child camera pitches, so the rig's movement stays level.
		Transform camT = transform.FindChild ("Main Camera").transform;
		float value = (UpdownSpeed * factor);
		camT.Rotate(value, 0, 0);
	}

	public void OnCameraDown(float factor)
	{
		float dest = UpdownSpeed * factor;
		transform.FindChild ("Main Camera").transform.Rotate (new Vector3 (dest, 0, 0));
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// One 360 wrap happens before clamping, so -400 with limits -90 and 90 becomes -40.
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
