// Small replacement for the outside camera-fade script (not its code), written from its caller:
// StartFade moves the overlay colour to the given colour over the given seconds.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public Color currentColor = Color.clear;
    Color startColor, targetColor;
    float duration, passed;

    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        startColor = currentColor;
        targetColor = newScreenOverlayColor;
        duration = fadeDuration;
        passed = 0;
    }

    void Update()
    {
        if (passed >= duration) return;
        passed += Time.deltaTime;
        currentColor = Color.Lerp(startColor, targetColor, passed / duration);
    }
}
