using UnityEngine;
using System;

public class FuelManager : MonoBehaviour 
{
	static FuelManager instance;

	static float fuelValue;
	static float fuelValuePreviousSession;
	float secondsPlayed;

	/// <summary>
	/// The refill is linear, so with the defaults one fuel unit returns every 60 seconds.
	/// </summary>
	public float maxSecToRefillFuel = 600/*In seconds*/;
	public float maxFuel = 10;
	public float fuelPerLevel = 1;

	public static float FuelValue
	{
		get
		{
			// fuelValue is stored as a fraction from 0 to 1; this scales it to units, for example
			// 0.5 gives 5 of 10.
			return fuelValue * instance.maxFuel;
		}
	}

	public static float FuelValueMax
	{
		get{ return instance.maxFuel;}
	}

	public static float FuelPercentage
	{
		get{return fuelValue;}
	}

	public static float RemainingSeconds
	{
		get
		{
			return (1 - fuelValue) * instance.maxSecToRefillFuel;
		}
	}

	static float TimerPerOneFuel = 60;

	void Awake()
	{
		  // Hook for android
			if (Application.platform == RuntimePlatform.Android) {
				CommonMethods.Log("Hook for android");
				// On Android a resume is simulated in Awake so saved fuel and offline time load at
				// startup.
				OnApplicationPause(false);
			}
	}


	void Start()
	{
		// Singleton: a manager kept from an earlier load of this scene stays, and this one goes.
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;

		// Persist
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		secondsPlayed += Time.deltaTime;
		// Clamping keeps the fraction at or below 1 once the tank is full.
		if(secondsPlayed > maxSecToRefillFuel)
		{
			secondsPlayed = maxSecToRefillFuel;
		}

		fuelValue = secondsPlayed/maxSecToRefillFuel;
	}
	void OnApplicationPause(bool pauseStatus) 
	{
		if(pauseStatus) 
		{
			PreferenceManager.setGameCloseTime();
			PreferenceManager.setFuelValue(fuelValue);
		}
		else 
		{
			CommonMethods.Log("OnApplicationResume");
			fuelValuePreviousSession = PreferenceManager.getFuelValue();


			// start with previous session value.
			secondsPlayed = maxSecToRefillFuel * fuelValuePreviousSession;
			DateTime closeTime = PreferenceManager.getGameCloseTime();

			// MinValue means no close time was saved, so no offline refill is added.
			if(closeTime != DateTime.MinValue)
			{
				// Local clock time is used, so moving the device clock changes the refill amount.
				TimeSpan t = DateTime.Now - closeTime;

				secondsPlayed += (float)t.TotalSeconds;
			}

			if(secondsPlayed > maxSecToRefillFuel)
			{
				secondsPlayed = maxSecToRefillFuel;
			}

			fuelValue = secondsPlayed/maxSecToRefillFuel;
		}
	} 


	void FillFuelLocal()
	{
		secondsPlayed = maxSecToRefillFuel;
		fuelValue = secondsPlayed/maxSecToRefillFuel;
		PreferenceManager.setFuelValue(fuelValue);
	}

	public void FillFuelInstanceBased()
	{
		FillFuelLocal();
	}

	/// <summary>
	/// Fills the fuel. 
	/// Warning - Changes this related to fuelValue and secondsPlayed only. It doesnt change the mechanism of refill time. So filling or using the fuel will make no difference in time required to refull the fuel.
	/// </summary>
	public static void FillFuel()
	{
		instance.FillFuelLocal();
	}

	void UseFuelLocal()
	{
		// With defaults each level costs 1/10, or 0.1 of the fraction, and the result is floored
		// at 0.
		fuelValue -= (fuelPerLevel/maxFuel);

		if(fuelValue < 0)
			fuelValue = 0;

		// secondsPlayed is rebuilt from the new fraction so Update keeps refilling from here.
		secondsPlayed = maxSecToRefillFuel * fuelValue;

		PreferenceManager.setFuelValue(fuelValue);
	}
	/// <summary>
	/// use fuel for playing.
	/// </summary>
	public static void UseFuel()
	{
		instance.UseFuelLocal();
	}

	public static FuelManager GetInstance()
	{
		if(instance == null)
		{
			instance = new GameObject("FuelManager").AddComponent<FuelManager>();
		}

		return instance;
	}

	public static bool HasEnoughFuelToPlay()
	{
		// Strictly greater, so holding exactly one level's fuel is not enough to play.
		if(FuelValue > instance.fuelPerLevel)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void OnApplicationQuit()
	{
		PreferenceManager.setGameCloseTime();
		PreferenceManager.setFuelValue(fuelValue);
	}

	public static int getTimeToFill()
	{
		// The result is in milliseconds at TimerPerOneFuel seconds per unit, for example 3 units
		// missing gives 180000.
		return (int)((FuelValueMax-FuelValue)* TimerPerOneFuel) * 1000;
	}

	public static bool isInitalized()
	{
		if(instance == null)
			return false;

		return true;
	}
}
