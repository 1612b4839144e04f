/*
 * Each frame copies FuelManager's state to the screen: the bar's x scale from the fuel fraction,
 * whole fuel over the maximum, and the refill time left.
 */
using UnityEngine;

public class FuelButtonScript : MonoBehaviour 
{
	public Transform bar;
	Vector3 scale;
	public TextMesh fuelText;
	public TextMesh timerText;

	int hrs;
	int mins;
	int secs;

	void Start()
	{
		scale = bar.localScale;
	}

	void Update()
	{
		scale.x = FuelManager.FuelPercentage;
		bar.localScale = scale;
		fuelText.text = ((int)FuelManager.FuelValue) + "/" + (int)FuelManager.FuelValueMax;

		float seconds = FuelManager.RemainingSeconds;
		// 3725 seconds gives 1:2:5. The parts are not zero-padded.
		hrs = (int)(seconds / (60 * 60));
		mins= (int)((seconds%3600)/60);
		secs= (int)((seconds%3600))%60;

		timerText.text = hrs + ":" + mins + ":" + secs;
	}
}
