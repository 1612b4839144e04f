/*
 * Runs the in-game helicopter HUD: a bullet gun and a rocket launcher with clips and reloads,
 * forward and back movement, and camera zoom. UI buttons set press flags and a movement state.
 * Per-cannon coroutines poll every frame, and once the fire interval has passed with the button
 * held and ammo left, they decrement the count and refresh a radial fill image. An empty clip
 * starts a LeanTween reload that restores the count when it completes. A separate rocket cooldown
 * started by OnRocketFire empties the rocket image and refills it over reloadTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Copter3DHUDHandler : MonoBehaviour
{
    /// <summary>
    /// Per-weapon settings edited in the inspector; currentCount is runtime state that Start resets
    /// to clipSize, and the weapon fires only while it is above 0.
    /// </summary>
    [System.Serializable]
    public class ReloadAbleCannonAttributes
    {
        [HideInInspector]
        public bool isFireButtonPressed = false;

        public float rateOfFire = 0.3f; // seconds
        public float reloadTime = 3f; // seconds
        public float clipSize = 10f;
        [HideInInspector]
        public float currentCount = 10f;
    }
    public ReloadAbleCannonAttributes bulletCannon;
    public Transform bulletBase;
    private Transform[] bulletsUI;

    public ReloadAbleCannonAttributes rocketCannon;
    public Transform rocketBase;
    private Transform[] rocketsUI;

    public GameObject TapToPlay;

    public Radar radar;
    private bool wasDisabled;
    private GameObject cameraHolder;

    /// <summary>
    /// Gates OnRocketFire: it is false from a rocket press until RefillBar fills the rocket image
    /// back to 1.
    /// </summary>
    bool CanFireRocket = true;

    public float speed = 1f;

    /// <summary>
    /// Movement direction set by the buttons: 1 forward, -1 backward, 0 idle; Update multiplies it
    /// into the translation.
    /// </summary>
    int state = 0;
    public float defaultSpeed=0;

    void Start()
    {
        // Levels above 10 get a 3 second rocket reload, replacing any inspector value.
        if (Constant.CURRENT_LVL > 10)
        {
            rocketCannon.reloadTime = 3f;
        }
        GAEventLogger.LogDesignEvent(string.Format("Mission{0}:Start", Constant.CURRENT_LVL));
        // initializing bullet ui
        InitializeFiller(bulletBase);
        bulletCannon.currentCount = bulletCannon.clipSize; // updating current count
        UpdateValuesForCannon(bulletCannon, bulletsUI); // updating
        StartCoroutine(genericDelayedRepleatedEventCaller(bulletCannon.rateOfFire, ()=> CanFire(bulletCannon), FireBulllet));

        // initializing rocket ui
        InitializeFiller(rocketBase);
        rocketCannon.currentCount = rocketCannon.clipSize; // updating current count
        // The rocket count is reset but not pushed to the UI here; InitializeFiller has already
        // set the image full.
        StartCoroutine(genericDelayedRepleatedEventCaller(rocketCannon.rateOfFire, () => CanFire(rocketCannon), FireRocket));
        wasDisabled = false;
    }

    void OnEnable()
    {
        // Deactivating the GameObject stops its coroutines, so the pollers and any unfinished
        // rocket refill are restarted here; the flag skips the first enable, which runs before
        // Start and Start covers.
        if (wasDisabled)
        {
            StartCoroutine(genericDelayedRepleatedEventCaller(bulletCannon.rateOfFire, () => CanFire(bulletCannon), FireBulllet));
            StartCoroutine(genericDelayedRepleatedEventCaller(rocketCannon.rateOfFire, () => CanFire(rocketCannon), FireRocket));
            if (!CanFireRocket)
                StartCoroutine(RefillBar());

            wasDisabled = false;
        }
    }

    void OnDisable()
    {
        wasDisabled = true;
    }

    public void zoom()
    {
        if (getCamera() != null)
            getCamera().GetComponent<CameraEffects>().changeZoom();
    }

    GameObject getCamera()
    {
        if (cameraHolder == null)
        {
            cameraHolder = GameObject.FindGameObjectWithTag("MainCamera");
        }
        return cameraHolder;
    }

    public void recalibrate()
    {
        GameConstants.IsBeginPressed = true;
        if (GameObject.FindGameObjectWithTag("CameraHolder") != null)
        {
        }
        TapToPlay.SetActive(false);
        radar.gameObject.SetActive(true);
    }

    void InitializeUI(ref Transform[] ui, int count, Transform b) // takes base-ui
    {
        // Builds the indicators from the base plus count-1 clones under the same parent, then
        // rotates each by an equal share of 360 degrees around Z; count 4 gives 0, 90, 180 and
        // 270.
        ui = new Transform[count];
        ui[0] = b;
        for (int i = 1; i < count; i++)
        {
            ui[i] = ((GameObject)Instantiate(b.gameObject, b.position, b.rotation)).transform;
            ui[i].parent = b.parent; // so that its scales and other transformation correspond to FilledImage
        }
        float unitRotation = 360 / ((float)(ui.Length));
        for (int i = 0; i < ui.Length; i++)
            ui[i].Rotate(0, 0, unitRotation * i); // translating into respective positions
    }

    void InitializeFiller(Transform img)
    {
        img.GetComponent<Image>().fillAmount = 1f;
    }

    void UpdateCountUI(Transform[] ui, float n, ReloadAbleCannonAttributes cannon)
    {
        // A clip size of exactly 60 selects the bullet image and sets its fill to the fraction
        // left, so 45 of 60 gives 0.75; any other size targets the rocket image and adds
        // n/clipSize to its fill.
        if (cannon.clipSize == 60)
            bulletBase.GetComponent<Image>().fillAmount = n / cannon.clipSize; // will update fill imaga for the first ui, which will bring all other in sync
        else
            rocketBase.GetComponent<Image>().fillAmount += n / cannon.clipSize;
    }

    #region Weapon triggering
    public void FireBulletsStart()
    {
        bulletCannon.isFireButtonPressed = true;
    }

    public void FireBulletsStop()
    {
        bulletCannon.isFireButtonPressed = false;
    }

    public void FireRocketsStart()
    {
        rocketCannon.isFireButtonPressed = true;
    }

    public void FireRocketsStop()
    {
        rocketCannon.isFireButtonPressed = false;
    }

    public void OnRocketFire()
    {
        if (CanFireRocket)
        {
            CanFireRocket = false;
            StartCoroutine(RefillBar());
        }
    }

    IEnumerator RefillBar()
    {
        yield return new WaitForSeconds(0);

        // The image is emptied, then filled by deltaTime/reloadTime each frame, so with reloadTime
        // 3 it reaches 1 after about 3 seconds; only then does CanFireRocket become true again.
        float time = 0;
        rocketBase.GetComponent<Image>().fillAmount = 0;
        while (true)
        {
            rocketBase.GetComponent<Image>().fillAmount += (1 / rocketCannon.reloadTime) * Time.deltaTime;
            yield return new WaitForEndOfFrame();

            if (rocketBase.GetComponent<Image>().fillAmount >= 1)
                break;
        }
        CanFireRocket = true;
    }
    #endregion

    #region Weapon-Helpers
    void FireBulllet()
    {
        bulletCannon.currentCount--;
        UpdateValuesForCannon(bulletCannon, bulletsUI);
    }

    void FireRocket()
    {
        rocketCannon.currentCount--;
        UpdateValuesForCannon(rocketCannon, rocketsUI);
    }

    void UpdateValuesForCannon(ReloadAbleCannonAttributes cannon, Transform[] ui)
    {
        // On an empty clip, tweens 0 to clipSize over reloadTime and passes each truncated value
        // to the UI; CanFire stays false until the completion callback restores the full count.
        if (cannon.currentCount <= 0) // if count is exhausted, lets refill the cannon and update the ui simultaneously
        {
            LeanTween.value(gameObject, (float val) => { UpdateCountUI(ui, (int)val, cannon); }, 0, cannon.clipSize, cannon.reloadTime).setOnComplete((object obj) =>
            {
                cannon.currentCount = cannon.clipSize;
                UpdateCountUI(ui, cannon.currentCount, cannon);
            });
        }
        else // if there are bullets left in the cannon, update the ui
        {
            UpdateCountUI(ui, cannon.currentCount, cannon);
        }
    }

    bool CanFire(ReloadAbleCannonAttributes cannon)
    {

        return cannon.isFireButtonPressed && cannon.currentCount > 0;
    }

    IEnumerator genericDelayedRepleatedEventCaller(float delayPerCall, System.Func<bool> shouldCall, System.Action eventToCall)
    {
        // t grows only while below delayPerCall and then holds, so the event fires on the first
        // frame shouldCall is true and t resets; at a 0.3 s rate with the button held, shots come
        // about every 0.3 s plus one frame.
        float t = 0;
        while (true)
        {
            yield return null;
            if(t>=delayPerCall)
            {
                if (shouldCall())
                {
                    t = 0;
                    if (eventToCall != null)
                        eventToCall();
                }
            }
            else
            {
                t += Time.deltaTime;
            }
        }
    }
    #endregion
    public void OnForwardDown()
    {
        state = 1; // fwd
    }

    public void OnButtonUp()
    {
        state = 0;
    }

    public void OnBackwardDown()
    {
        state = -1; // bk
    }

    void Update()
    {
        // While forward or back is held, the player's view moves that way at speed.
        if (state != 0)
        {
            // Translate uses the holder's local axes at speed units per second; the holder is
            // looked up by tag every frame and must exist while a button is held.
            GameObject.FindGameObjectWithTag("CameraHolder").transform.Translate(Vector3.forward * state * speed * Time.deltaTime);
        }
    }
}
