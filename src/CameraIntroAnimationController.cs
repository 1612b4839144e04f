/*
 * Plays a camera intro sequence and then hands control back to the normal camera and HUD. Start
 * saves the camera's local pose and waits two fixed-update steps. It then enables the child
 * "tk2dCamera", moves the camera to the configured starting pose, lowers the parent 50 units on Y
 * and launches startAnimating. That coroutine steps through animationData, running position and
 * rotation tweens while typing each message into textmesh. It then fades the screen, shows the
 * HUD, and puts back the saved pose and the parent offset.
 */
using UnityEngine;
using System.Collections;

public class CameraIntroAnimationController : MonoBehaviour
{
    /// <summary>
    /// Local pose captured at the very start of Start, before any waits, so the end of
    /// startAnimating restores the pose the scene began with.
    /// </summary>
    private Vector3 corePosition;
    private Quaternion coreRotation;
    public Vector3 startingPosition;
    /// <summary>
    /// Euler angles in degrees, converted with Quaternion.Euler when applied.
    /// </summary>
    public Vector3 startingRotation;
    public AnimationSources[] animationData;
    public TextMesh textmesh;
    private GameObject HUD; 
    // Use this for initialization
    IEnumerator Start()
    {
        corePosition = transform.localPosition;
        coreRotation = transform.localRotation;
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        transform.FindChild("tk2dCamera").gameObject.SetActive(true);
        gameObject.transform.localPosition = startingPosition;
        gameObject.transform.localRotation = Quaternion.Euler(startingRotation);
        // Paired with the +50 at the end of startAnimating; changing one without the other leaves
        // the parent displaced.
        gameObject.transform.parent.localPosition = gameObject.transform.parent.localPosition - new Vector3(0, 50, 0);
        animationData = new AnimationSources[0];
        textmesh.text = string.Empty;
        StartCoroutine(startAnimating());
    }

    IEnumerator startAnimating()
    {
        for (int i = 0; i < animationData.Length; i++)
        {
            bool isAnimatingPosition = false, isAnimatingRotation = false;
            if (animationData[i].animatePosition)
            {
                isAnimatingPosition = true;
                // The duration is time plus delayForText, which matches the typing time (time)
                // plus the pause after the text, so the move and the message finish together.
                LeanTween.moveLocal(gameObject, animationData[i].localPosition, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenType).setOnComplete((object obj) =>
                {
                    isAnimatingPosition = false;
                });
            }
            if (animationData[i].animateRotation)
            {
                isAnimatingRotation = true;
                // The target is the current angles plus the delta. Each entry waits for the
                // earlier tweens to finish, so the deltas add up from one entry to the next.
                LeanTween.rotateLocal(gameObject, gameObject.transform.localRotation.eulerAngles + animationData[i].rotataionDelta, animationData[i].time + animationData[i].delayForText).setEase(animationData[i].tweenTypeRotation).setOnComplete((object obj) =>
                {
                    isAnimatingRotation = false;
                });
            }
            if (animationData[i].message.Length > 0)
            {
                int j = 1;
                // Spreads typing over the entry's time, e.g. time 2 and a 5-character message
                // gives 0.4 s per character.
                float deltaForText = (animationData[i].time / animationData[i].message.Length);
                while (j <= animationData[i].message.Length)
                {
                    // j++ runs j from 1 to the message length, so each step shows one more leading
                    // character.
                    textmesh.text = animationData[i].message.Substring(0, j++);
                    yield return new WaitForSeconds(deltaForText);
                }
                yield return new WaitForSeconds(animationData[i].delayForText);
            }
            else
            {
                textmesh.text = string.Empty;
            }
            // Each lambda captures this entry's own flags, so the loop waits until both of its
            // tweens report completion before clearing text and moving on.
            while (isAnimatingPosition || isAnimatingRotation)
            {
                yield return null;
            }
            textmesh.text = string.Empty;
        }
        // Darkens, waits 1.5 s, then starts fading back while the HUD appears and the pose and
        // parent offset are restored.
        gameObject.GetComponent<CameraFade>().StartFade(new Color(0, 0, 0, 1), 1);
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<CameraFade>().StartFade(new Color(0, 0, 0, 0), 2);
        GetHud().SetActive(true);
        transform.localPosition = corePosition;
        transform.localRotation = coreRotation;
        gameObject.transform.parent.localPosition = gameObject.transform.parent.localPosition + new Vector3(0, 50, 0);

    }

    private GameObject GetHud()
    {
        // Unity reports a destroyed object as null, so a destroyed HUD triggers a fresh lookup by
        // the "Hud" tag.
        if (HUD == null)
        {
            HUD = GameObject.FindGameObjectWithTag("Hud");            
        }
        return HUD;
    }
}
