/*
 * Drives one troop entry on screen. On start it shows a lock overlay when the player's rank is
 * below the troop's unlocking rank. It then overwrites the troop's stats from a TroopsData object
 * in the scene, plus the player's global bonuses. UnlockTroop hides the overlay again.
 */
using UnityEngine;

public class TroopItem : MonoBehaviour {

	public  TroopInfo troopInfo;
	public  GameObject LockedState;

	// Use this for initialization
	void Start () {
		setLockedState ();
		SetTroopsBasicData ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setLockedState()
	{
		// This only ever shows the overlay; a troop that already meets the rank leaves LockedState
		// as set in the scene.
		if(GameConstants.PLAYER_DATA.RankLevel < troopInfo.UnlockingRankId)
		{
			LockedState.SetActive(true);
		}
	}

	public void UnlockTroop()
	{
		LockedState.SetActive (false);
	}

	void SetTroopsBasicData(){
		
		TroopsData TDATA = FindObjectOfType<TroopsData> ();

		// With no TroopsData present, the inspector values stay unchanged.
		if(TDATA != null)
		{
			// Soldiers, tanks and helicopters each read their own rows; any other type keeps its
			// inspector stats.
			if (troopInfo.Type == GameConstants.TroopType.Soldier) {		
				
				// TroopId is 1-based, so TroopId 1 reads entry 0.
				troopInfo.Damage = TDATA.TroopsDetail [troopInfo.TroopId-1].attack;
				troopInfo.MaxHealth = TDATA.TroopsDetail [troopInfo.TroopId-1].health;
				troopInfo.FiringAccoracy = TDATA.TroopsDetail [troopInfo.TroopId-1].accoracy;

				troopInfo.Damage =troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
				troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
				troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;
				
				// Health is refilled after the health bonus is added, so a unit starts at its
				// boosted maximum.
				troopInfo.CurrentHealth = troopInfo.MaxHealth;
				
				troopInfo.FireRate = TDATA.TroopsDetail [troopInfo.TroopId-1].fire_rate;
				
			}else if (troopInfo.Type == GameConstants.TroopType.Tank) {

				troopInfo.Damage = TDATA.TroopsDetailTanks [troopInfo.TroopId-1].attack;
				troopInfo.MaxHealth = TDATA.TroopsDetailTanks [troopInfo.TroopId-1].health;
				troopInfo.FiringAccoracy = TDATA.TroopsDetailTanks [troopInfo.TroopId-1].accoracy;
				
				troopInfo.Damage = troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
				troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
				troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;

				troopInfo.CurrentHealth = troopInfo.MaxHealth;

				troopInfo.FireRate = TDATA.TroopsDetailTanks [troopInfo.TroopId-1].fire_rate;	

			} else if (troopInfo.Type == GameConstants.TroopType.Helicopter) {

				// Helicopters share the tank table, stored after its first eight entries, so
				// TroopId 2 reads entry 9.
				troopInfo.Damage = TDATA.TroopsDetailTanks [8+troopInfo.TroopId-1].attack;
				troopInfo.MaxHealth = TDATA.TroopsDetailTanks [8+troopInfo.TroopId-1].health;
				troopInfo.FiringAccoracy = TDATA.TroopsDetailTanks [8+troopInfo.TroopId-1].accoracy;
				
				troopInfo.Damage = troopInfo.Damage + GameConstants.PLAYER_EXTRA_DAMAGE_VALUE;
				troopInfo.MaxHealth = troopInfo.MaxHealth + GameConstants.PLAYER_EXTRA_HEALTH_VALUE;
				troopInfo.FiringAccoracy = troopInfo.FiringAccoracy + GameConstants.PLAYER_EXTRA_ACCURACY_VALUE;
				
				troopInfo.CurrentHealth = troopInfo.MaxHealth;
				
				troopInfo.FireRate = TDATA.TroopsDetailTanks [8+troopInfo.TroopId-1].fire_rate;	
		
			}
		}

	}
}
