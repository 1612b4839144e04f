using UnityEngine;

[RequireComponent(typeof(Light))]
public class FlashLight : MonoBehaviour
{

    public float LightMult = 2f;

    void Update()
    {
        if(!GetComponent<Light>())                  //if no light then return
        {
            return;
        }

        // Intensity drops by LightMult units per second, so the default of 2 takes a light of
        // intensity 8 to zero in 4 seconds.
        GetComponent<Light>().intensity -= LightMult * Time.deltaTime;                          //reduce intensity to simulate flashlight fading behavior
    }
}
