/*
 * Static facade over PreferenceManager and PlayerPrefs for persisted player data: XP, kill count,
 * gold and cash, level, tutorial and settings flags, god mode and achievement flags. Yes/no values
 * are stored as ints: setters write 1 or 0, and getters treat any nonzero value as true. Methods
 * that change level, coins, cash, current XP or next-level XP write the value first and then raise
 * the matching static event, so subscribers see the stored state.
 */
using UnityEngine;

public class PlayerPreferenceManager : MonoBehaviour
{
	public  static bool IsComingFromGamePlay = false;

	public static event System.Action<int> OnCashValueChanged;
	public static event System.Action<int> OnCoinValueChanged;
	public static event System.Action<int> OnLevelValueChanged;
	public static event System.Action<float> OnXPChanged;


	public static void SetTotalXP(int val)
	{
		PreferenceManager.SetTotalXP(val);
	}
	public static void AddToTotalXP(int val)
	{
		// This is a read, add, write through PreferenceManager. A total of 40 plus 15 stores 55.
		// Unlike current XP, no event is raised for total XP.
		SetTotalXP(GetTotalXP()+val);
	}
	public static int GetTotalXP()
	{
		return PreferenceManager.GetTotalXP();
	}

	//__Enemies Killed___
	public static void SetEnemiesKilled(int val)
	{
		// The kill count lives directly in PlayerPrefs under its own key and bypasses
		// PreferenceManager.
		PlayerPrefs.SetInt("AA3D-ENEMIES_KILLED", val);
	}
	public static int GetEnemiesKilled()
	{
		// A missing key reads as 0.
		return PlayerPrefs.GetInt("AA3D-ENEMIES_KILLED",0);
	}
	public static void AddToEnemiesKilled(int val)
	{
		// Reads and writes in one expression. A stored 12 plus 3 stores 15.
		PlayerPrefs.SetInt("AA3D-ENEMIES_KILLED",PlayerPrefs.GetInt("AA3D-ENEMIES_KILLED",0)+val);
	}

	//___New Implmentation____



	public static void SetHasAwardedGold(int level, bool hasAwarded)
	{
		// Coins are incremented by the level value once, when the level's gold is first awarded.
		int int_val = 0;
		if (hasAwarded)
			int_val = 1;
		if (hasAwarded && !GetHasAwardedGold (level))
			UGUI_Constants.incrementPlayerCoins (level);
		

		// This write comes after the check above, so that check sees the previous flag. Passing
		// false clears the flag without taking coins back.
		PreferenceManager.SetHasAwardedGold (level,int_val);
	}

	public static bool GetHasAwardedGold(int level)
	{
		// Any nonzero stored value counts as awarded.
		int int_val = PreferenceManager.GetHasAwardedGold (level);

		if (int_val == 0)
						return false;
		return true;
	}


	public static bool GetIsFirstLaunch()
	{
		int int_val = PreferenceManager.GetIsFirstLaunch ();
		
		if (int_val == 0)
			return false;
		return true;
	}

	public static void SetIsFirstLaunch(bool val)
	{
		if(val)
			PreferenceManager.SetIsFirstLaunch (1);
		else
			PreferenceManager.SetIsFirstLaunch (0);
	}

// ___ GOLD _____

	public static int Getlevel()
	{
		return PreferenceManager.GetCurrentLevelNumber();
	}
	
	public static void Setlevel(int level)
	{
		PreferenceManager.SetCurrentLevelNumber (level);
		// Raised with the argument itself, not a re-read value.
		OnLevelValueChanged (level);
	}


	public static void AddGold(int gold)
	{	
		PreferenceManager.addCoins (gold);
		// The event carries the new stored total, not the amount added. A stored 100 plus 20
		// raises 120.
		OnCoinValueChanged (GetGold ());
	}

	public static void AddCash(int cash)
	{
		PreferenceManager.addCash (cash);
		// Same as AddGold: the new cash total, read back from storage, is what the event carries.
		OnCashValueChanged (GetCash());	
	}

	public static int GetGold()
	{
		return PreferenceManager.GetCoins ();
	}

	public static int GetCash ()
	{
		return PreferenceManager.GetCash ();
	}

	//________ ONE TIME CHOPPER OFFER________

	public static void setOneTimeChopperOfferTried()
	{
		PreferenceManager.setOneTimeChopperOfferTried ();
	}

	public static bool getOneTimeChopperOfferTried()
	{
		return PreferenceManager.getOneTimeChopperOfferTried ();
	}

	public static Constant.BOOL_STATE ToggleSound( )
	{
		int int_val;
	
		// Reads the stored int, writes its opposite and returns the new state. Any nonzero value
		// counts as on and becomes 0.
		int_val = PreferenceManager.GetSoundOn ();

		//if sound is off then turn it on
		if (int_val == 0) 
		{
						PreferenceManager.SetSoundOn (1);
						return Constant.BOOL_STATE.ON;
		}
		//else sound is on  turn it off
		PreferenceManager.SetSoundOn (0);
		return Constant.BOOL_STATE.OFF;
	}

	public static bool IsSoundOn()
	{
		int int_val = PreferenceManager.GetSoundOn ();

		if (int_val == 0)
			return false;
		return true;		
	}

	/// <summary>
	/// Follows the same toggle rule as ToggleSound, applied to the music setting.
	/// </summary>
	public static Constant.BOOL_STATE ToggleMusic()
	{
		int int_val = PreferenceManager.GetMusicOn ();
		
		if (int_val == 0) 
		{
			PreferenceManager.SetMusicOn (1);
			return Constant.BOOL_STATE.ON;
		}
		PreferenceManager.SetMusicOn (0);
		return Constant.BOOL_STATE.OFF;
	}

	public static bool IsMusicOn()
	{
		int int_val = PreferenceManager.GetMusicOn ();
		
		if (int_val == 0)
			return false;
		return true;
	}

	/// <summary>
	/// Follows the same toggle rule as ToggleSound, applied to notifications.
	/// </summary>
	public static Constant.BOOL_STATE ToggleNotification()
	{
		int int_val = PreferenceManager.GetNotificationOn ();

		if (int_val == 0) 
		{
			PreferenceManager.SetNotificationOn (1);
			return Constant.BOOL_STATE.ON;
		}
		PreferenceManager.SetNotificationOn (0);
		return Constant.BOOL_STATE.OFF;	
	}

	public static bool IsNotificationOn()
	{
		int int_val = PreferenceManager.GetNotificationOn ();

		if (int_val == 0)
			return false;
		return true;
	}

	public static void SetHasFacebookLiked(bool val)
	{
		if (val)
						PreferenceManager.SetFacebookLiked (1);
		else
						PreferenceManager.SetFacebookLiked (0);
	}

	public static void SetHasRemovedAds(bool val)
	{
		if (val)
			PreferenceManager.SetAdsRemoved (1);
		else
			PreferenceManager.SetAdsRemoved (0);
	}

	public static bool GetHasFacebookLiked()
	{
		int int_val = PreferenceManager.GetFacebookLiked ();

		if (int_val == 0)
						return false;
		return true;
	}

	public static bool GetHasRemovedAds()
	{
		int int_val = PreferenceManager.GetAdsRemoved ();

		if (int_val == 0)
						return false;
		return true;
	}

//	XP / Level UP

	public static void IncrementCurrentXP(int increment)
	{
		// Example: a current XP of 30 plus 20 stores 50. With a next-level target of 200, the
		// event gets 0.25.
		int val = PreferenceManager.GetCurrentXP ();
		val = val + increment;
		PreferenceManager.SetCurrentXP (val);
		OnXPChanged (GetPercentageLevelUpBar ());
	}

	public static void SetCurrentXP(int val)
	{
		PreferenceManager.SetCurrentXP (val);
		OnXPChanged (GetPercentageLevelUpBar ());
	}

	public static void ResetCurrentXP()
	{
		PreferenceManager.SetCurrentXP (0);
		OnXPChanged (GetPercentageLevelUpBar ());
	}


	public static float GetPercentageLevelUpBar()
	{
		// Both values are cast to float, so 50/200 gives 0.25 instead of integer 0. The result is
		// not clamped and can exceed 1 once current XP passes the target. A target of 0 yields
		// infinity or NaN under float division.
		return (float)PreferenceManager.GetCurrentXP()/ (float)PreferenceManager.GetNextLevelUpXP();
	}


	/// <summary>
	/// Changes only the level number. Current XP and next-level XP stay as stored.
	/// </summary>
	public static void IncrementCurrentLevel(int increment)
	{
		int val = PreferenceManager.GetCurrentLevelNumber();
		val = val + increment;
		PreferenceManager.SetCurrentLevelNumber (val);
		OnLevelValueChanged (val);
	}
	
	public static int GetCurrentLevel()
	{
		return PreferenceManager.GetCurrentLevelNumber ();
	}
	
	public static void SetNextlevelUpXP(int val)
	{
		// Changing the target changes the bar fraction, so the XP event is raised even though
		// current XP is unchanged.
		PreferenceManager.SetNextLevelUpXP (val);
		OnXPChanged (GetPercentageLevelUpBar ());
	
	}
	
	public static void IncrementNextlevelUpXP(int increment)
	{
		int val = PreferenceManager.GetNextLevelUpXP ();
		val = val + increment;
		PreferenceManager.SetNextLevelUpXP (val);
		OnXPChanged (GetPercentageLevelUpBar ());
	}

	public static void SetHasBeenThroughGamePlayTutorial(bool val)
	{
		PreferenceManager.SetGamePlayTutorialComplete (val?1:0);
	}
	
	public static bool GetHasBeenThroughGamePlayTutorial()
	{
		// A stored 0 means not done. Any other value means done.
		return PreferenceManager.GetGamePlayTutorialComplete () == 0 ? false : true;
	}

	public static void SetHasBeenThroughCompleteTutorial(bool val)
	{
		PreferenceManager.SetTutorialComplete (val?1:0);
	}
	
	public static bool GetHasBeenThroughCompleteTutorial()
	{
		return PreferenceManager.GetTutorialComplete () == 0 ? false : true;
	}

	public static void SetHasBeenThroughWorkshopTutorial(bool val)
	{
		PreferenceManager.SetWorkshopTutorialComplete (val?1:0);
	}
	
	public static bool GetHasBeenThroughWorkshopTutorial()
	{
		return PreferenceManager.GetWorkshopTutorialComplete () == 0 ? false : true;
	}


	public static void SetupHeliForTutorial()
	{
		
	}

	public static void UnsetTutorialHeli()
	{
	}


		//___Migrated_____:

	public static void SetGodMode(bool godFlag)
	{
		if(godFlag) PreferenceManager.SetGodMode (1);
		else 		PreferenceManager.SetGodMode (0);
	}
	
	public static int GetPlayerHealth()
	{
		// This is a fixed value and is not read from storage.
		return 500;
	}
	
	public static int GetPlayerDamage()
	{
		return 100;
	}

	public static bool GetGodMode()
	{
		int int_val = PreferenceManager.GetGodMode ();
		return int_val == 0 ? false:true;
	}

	public static void SelectAppropriateCannon( )
	{

	}


	public static void SelectBestPossibleCannon(bool blue, bool red, bool orange, bool yellow)
	{
	}

	

	//_____ Achievements_____________

public static void UnlockAchievement(string id , bool done )
	{
		// Achievement flags are kept locally in PlayerPrefs, keyed by a fixed prefix joined to the
		// id. Nothing here calls AchievementController.
		if(done)
		PlayerPrefs.SetInt("AA3D-Achievement"+id,1);
		else
			PlayerPrefs.SetInt("AA3D-Achievement"+id,0);
	}

	public static bool IsUnlockedAchievement(string id)
	{
		// Ids never written read the default 0 and so report locked.
		int val = PlayerPrefs.GetInt("AA3D-Achievement"+id,0);

		if(val == 0)
			return false;

		return true;

	}

}
