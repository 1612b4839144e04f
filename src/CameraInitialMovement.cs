/*
 * On start, a coroutine waits zero seconds, then tweens this object's local position to a fixed
 * point over one second.
 */
using System.Collections;
using UnityEngine;

public class CameraInitialMovement : MonoBehaviour
{
    // Start is called before the first actual update
    void Start()
    {
        StartCoroutine(MoveCameraToPosition());
    }

    private void Update()
    {

    }

    IEnumerator MoveCameraToPosition()
    {
        yield return new WaitForSeconds(0f);
        LeanTween.moveLocal(this.gameObject, new Vector3(-2166, 546, 3284), 1f);
    }
}
