using UnityEngine;

/// <summary>
/// One step of the camera's intro: where it moves and turns, the message typed meanwhile, and the
/// pause after it.
/// </summary>
[System.Serializable]
public class AnimationSources
{
    public bool animatePosition;
    public Vector3 localPosition;
    public LeanTweenType tweenType = LeanTweenType.linear;
    public bool animateRotation;
    public Vector3 rotataionDelta;
    public LeanTweenType tweenTypeRotation = LeanTweenType.linear;
    public float time;
    public float delayForText;
    public string message = "";
}
