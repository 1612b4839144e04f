/*
 * Drives the camera's zoom and shake effects with iTween tweens. changeZoom flips isZoomed,
 * notifies OnZoomChanged subscribers with the new state, and then tweens the camera's local
 * position, local rotation and field of view toward the matching preset. The field-of-view tween
 * reports each step back through updateField, which holds zoomField in step with the Camera
 * component. The shake methods share one pattern and differ only in strength and duration.
 */
using System;
using UnityEngine;

public class CameraEffects : MonoBehaviour
{
    /// <summary>
    /// True while the camera is at the close preset (local position 0,2,12 with field of view 20).
    /// changeZoom reads this flag to decide which way to go, so it always holds the state last
    /// reached.
    /// </summary>
    public bool isZoomed;
    public GameObject myCamera;
    public GameObject zoomSprite;
    public AudioSource zoomSound;

    private float zoomFieldMax = 60;
    private float zoomFieldMin = 20;
    /// <summary>
    /// Current field of view, kept in step by updateField so that a new field-of-view tween starts
    /// from where the previous one left off.
    /// </summary>
    private float zoomField = 60;
    /// <summary>
    /// Duration of the position and rotation tweens. The field-of-view tweens use 0.75 seconds, so
    /// the view finishes narrowing or widening halfway through the move.
    /// </summary>
    private const float zoomTime = 1.5f;

    public float zoom_y = 2f;
    public float zoom_z = 12f;

    /// <summary>
    /// Static, so it is shared by every instance. It is invoked with the new isZoomed value, and
    /// the null checks cover the case with no subscribers.
    /// </summary>
    public static Action<bool> OnZoomChanged;
    void Start()
    {
        zoomField = zoomFieldMax;
        myCamera.GetComponent<Camera>().fieldOfView = zoomField;
    }

    /// <summary>
    /// Marks the camera as zoomed in and notifies listeners, but starts no tween. The next
    /// changeZoom call therefore takes the zoom-out branch.
    /// </summary>
    public void Zoom_Tutorial()
    {
        isZoomed = true;
        if (OnZoomChanged != null)
        {
            OnZoomChanged.Invoke(isZoomed);
        }
    }

    void Delay()
    {
        isZoomed = false;
    }

    public void changeZoom()
    {
        if (isZoomed)//true means zoom out range
        {
            zoomSound.Play();
            isZoomed = false;
            if (OnZoomChanged != null)
            {
                OnZoomChanged.Invoke(isZoomed);
            }
            zoom_y = 10f;
            zoom_z = -40f;
            // Zoom out: the camera moves to local position (0,10,-40) over 1.5 seconds while the
            // field of view widens from its current value to 60.
            iTween.MoveTo(myCamera, iTween.Hash("position", new Vector3(0, zoom_y, zoom_z), "islocal", true, "time", zoomTime));


            iTween.RotateTo(myCamera, iTween.Hash("rotation", new Vector3(0f, 0f, 0f), "islocal", true, "time", zoomTime));
            // iTween calls updateField by name on this gameObject, so renaming that method would
            // break the field-of-view animation.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", zoomField, "to", zoomFieldMax, "onupdate", "updateField", "time", 0.75f));
        }
        else
        {
            isZoomed = true; 
            if (OnZoomChanged != null)
            {
                OnZoomChanged.Invoke(isZoomed);
            }
            zoomSound.Play();
            zoom_y = 2f;
            zoom_z = 12f;
            iTween.MoveTo(myCamera, iTween.Hash("position", new Vector3(0, zoom_y, zoom_z), "islocal", true, "time", zoomTime));


            iTween.RotateTo(myCamera, iTween.Hash("rotation", new Vector3(00f, 0f, 0f), "islocal", true, "time", zoomTime));
            iTween.ValueTo(this.gameObject, iTween.Hash("from", zoomField, "to", zoomFieldMin, "onupdate", "updateField", "time", 0.75f));
        }

    }

    void updateField(float newField)
    {
        zoomField = newField;
        myCamera.GetComponent<Camera>().fieldOfView = zoomField;
    }

    void delyaedSprite()
    {
    }

    public void fireShakeCamera()
    {
        float posValue = .2f;
        float roatationValue = .5f;
        float shakeTime = .5f;
        // Shakes the object this component is on, not myCamera; each shake method changes only the
        // amplitude and duration values.
        iTween.ShakePosition(this.gameObject, new Vector3(posValue, posValue, posValue), shakeTime);
        iTween.ShakeRotation(this.gameObject, new Vector3(roatationValue, roatationValue, roatationValue), shakeTime);
    }

    public void fireShakeCameraForGun()
    {
        float posValue = .05f;
        float roatationValue = .05f;
        float shakeTime = .1f;
        iTween.ShakePosition(this.gameObject, new Vector3(posValue, posValue, posValue), shakeTime);
        iTween.ShakeRotation(this.gameObject, new Vector3(roatationValue, roatationValue, roatationValue), shakeTime);
    }

    public void hitShakeCamera()
    {
        float posValue = .5f;
        float roatationValue = .8f;
        float shakeTime = .8f;
        iTween.ShakePosition(this.gameObject, new Vector3(posValue, posValue, posValue), shakeTime);
        iTween.ShakeRotation(this.gameObject, new Vector3(roatationValue, roatationValue, roatationValue), shakeTime);
    }

    public void OnRobotFootDownShakeCamera()
    {
        float posValue = .6f;
        float roatationValue = .6f;
        float shakeTime = .6f;
        iTween.ShakePosition(this.gameObject, new Vector3(posValue, posValue, posValue), shakeTime);
        iTween.ShakeRotation(this.gameObject, new Vector3(roatationValue, roatationValue, roatationValue), shakeTime);
    }
}
