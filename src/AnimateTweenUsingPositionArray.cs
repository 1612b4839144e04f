using UnityEngine;
using System;

/// <summary>
/// Slides this object to one of its local Positions; index 0 is on screen, 1 off it.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] Positions;
    public float time = 0.5f;

    public void MoveToPostion(int index)
    {
        MoveToPostion(index, false, 0f);
    }

    public void MoveToPostion(int index, bool instant, float delay)
    {
        MoveToPostion(index, instant, delay, null);
    }

    public void MoveToPostion(int index, bool instant, float delay, Action onComplete)
    {
        LeanTween.moveLocal(gameObject, Positions[index], instant ? 0f : time).setDelay(delay).setOnComplete(onComplete ?? delegate { });
    }
}
