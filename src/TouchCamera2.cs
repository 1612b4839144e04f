/*
 * Moves and zooms a camera rig from touch input every frame. A single moving finger pans this
 * object's transform against the drag, then clamps its position into the min/max ranges. Two
 * fingers pinch to change the child camera's orthographic size or field of view. In orthographic
 * mode the pinch also widens the pan ranges as the view zooms in. In perspective mode it sets
 * GameConstants.IsPinchZoom for other code to read.
 */
using UnityEngine;

public class TouchCamera2 : MonoBehaviour 
{
	private Transform _transform;
	private Camera _camera;
	public bool InvertMoveX = false;
	public bool InvertMoveY = false;
	
	public bool isOrthographic= false;
	
	public float MoveSensitivityX = 1f;
	public float MoveSensitivityY = 1f;
	public bool  UpdateZoomSensitivity = true;
	public float OrthoZoomSpeed = 0.5f;
	/// <summary>
	/// MinZoom and MaxZoom bound the orthographic size in one mode and the field of view in degrees
	/// in the other.
	/// </summary>
	public float MinZoom = 1f;
	public float MaxZoom = 20f;
	
	/// <summary>
	/// Pan limits. With the 10..10 defaults, x stays pinned at 10 until an orthographic pinch
	/// widens the range.
	/// </summary>
	public float minX = 10.0f;
	public float maxX = 10.0f;
	
	public float minY= 10.0f;
	public float maxY= 10.0f;
	
	public float minZ2= 10.0f;
	public float maxZ2 = 60.0f;
	public bool IsZoomBlocked = false;
	
	private void Start()
	{
		_transform = transform;
		_camera = GetComponentInChildren<Camera>();
		if(isOrthographic)
		{
			minX = 10.0f;
			maxX = 10.0f;
			
			minY= 10.0f;
			maxY= 10.0f;
			
			minZ2= 10.0f;
			maxZ2 = 60.0f;
		}
	}
	
	void Update()
	{
		if (Input.touches == null || Input.touches.Length <= 0) {
			return;
		}
		
		Touch[] touches = Input.touches;
		// Blocking zoom also stops panning, since this return comes before both.
		if(IsZoomBlocked)
			return;
		if(isOrthographic)
		{
			if (UpdateZoomSensitivity)
			{
				// Pan speed scales with zoom, so an orthographic size of 10 gives a sensitivity of
				// 5.
				MoveSensitivityX = _camera.orthographicSize / 2f;
				MoveSensitivityY = _camera.orthographicSize / 2f;
			}
			if (touches.Length > 0)
			{
				//Pan the camera
				if (touches.Length == 1 && touches[0].phase == TouchPhase.Moved)
				{
					var delta = touches[0].deltaPosition;
					// Example: a 10-pixel drag at sensitivity 1 with a 0.02 s frame gives 0.2,
					// negated to -0.2 unless InvertMoveX is set, so the rig moves against the
					// drag.
					var panX = delta.x * MoveSensitivityX * Time.deltaTime;
					panX = InvertMoveX ? panX : panX * -1;
					var panY = delta.y * MoveSensitivityY * Time.deltaTime;
					panY = InvertMoveY ? panY : panY * -1;
					
					transform.position += new Vector3(panX, panY, 0);
					transform.position = new Vector3(Mathf.Clamp(transform.position.x,minX,maxX),Mathf.Clamp(transform.position.y,minY,maxY),Mathf.Clamp(transform.position.z,minZ2,maxZ2));
				}
				
				//Zoom out/in if 2 fingers.
				// On Orthographic camera, change the size
				if (touches.Length == 2)
				{
					var touchZero = touches[0];
					var touchOne = touches[1];
					
					// Widen the pan limits as the view zooms in.
					maxX = 	(MaxZoom - _camera.orthographicSize) * 2;
					minX = 	(MaxZoom - _camera.orthographicSize) * -2;
					
					maxY = 	(MaxZoom - _camera.orthographicSize) * 2;
					minY = 	(MaxZoom - _camera.orthographicSize) * -2;
					
					minZ2 = 	(MaxZoom - _camera.orthographicSize) * -2;
					maxZ2 =	(MaxZoom - _camera.orthographicSize) * 2;
					
					if(maxX<10)
						maxX=10;
					if(minX>-10)
						minX=-10;
					
					if(maxY<10)
						maxY=10;
					if(minY>-10)
						minY=-10;
					
					if(maxZ2<10)
						maxZ2=10;
					if(minZ2>-10)
						minZ2=-10;
					
					
					var touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
					var touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
					
					var prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
					var touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
					
					// This is positive when the fingers close. Going from 200 px apart to 220 px
					// gives -20, and times 0.5 that shrinks the size by 10, zooming in.
					var deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;
					
					// Change the orthographic size based on the change in distance between the touches.
					_camera.orthographicSize += deltaMagDiff * OrthoZoomSpeed;
					
					// Keep the orthographic size within the zoom limits.
					_camera.orthographicSize = Mathf.Clamp(_camera.orthographicSize, MinZoom, MaxZoom);
				}
			}
		}
		else
		{
			if (_camera.fieldOfView < 10f) {
				MoveSensitivityX = 30f;
				MoveSensitivityY = 30f;
			}	
			
			if (touches.Length > 0)
			{
				//Pan the camera
				if (touches.Length == 1 && touches[0].phase == TouchPhase.Moved)
				{
					var delta = touches[0].deltaPosition;
					var panX	= delta.x * MoveSensitivityX * Time.deltaTime;
					panX = InvertMoveX ? panX : panX * -1;
					var panY = delta.y * MoveSensitivityY * Time.deltaTime;
					panY = InvertMoveY ? panY : panY * -1;
					
					// Perspective pan moves along the ground plane, mapping vertical drag to z.
					transform.position += new Vector3(panX, 0, panY);
					transform.position = new Vector3(Mathf.Clamp(transform.position.x,minX,maxX),Mathf.Clamp(transform.position.y,minY,maxY),Mathf.Clamp(transform.position.z,minZ2,maxZ2));
				}
				
				//Zoom out/in if 2 fingers.
				// Change the field of view.
				if (touches.Length == 2)
				{
					// Raised only while exactly two touches are down; one touch, or three or more,
					// clears it.
					GameConstants.IsPinchZoom=true;
					var touchZero = touches[0];
					var touchOne = touches[1];
					
					var touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
					var touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
					
					var prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
					var touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
					
					var deltaMagDiff = prevTouchDeltaMag - touchDeltaMag;
					
					// Change the field of view based on the change in distance between the touches.
					_camera.fieldOfView += deltaMagDiff * OrthoZoomSpeed;
					
					// Keep the field of view within the zoom limits.
					_camera.fieldOfView = Mathf.Clamp(_camera.fieldOfView, MinZoom, MaxZoom);
				}
				else
				{
					GameConstants.IsPinchZoom=false;
				}
			}
		}
	}
}
