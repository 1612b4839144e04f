/*
 * Serializable stat record for one troop, with defaults for a basic soldier and a copy
 * constructor.
 */
using UnityEngine;

[System.Serializable]
public class TroopInfo
{
	public  int  TroopId = 1;
	public GameConstants.TroopType Type;
	public string Name = "Soldier";
	public float MaxHealth = 100f;
	public float CurrentHealth = 100f;
	public float Damage = 10f;
	public float FireRate = 3f;
	public float FiringAccoracy = 80f;
	public int PositionIndex = 1;
	public int DeployCost;
	public int UnlockingRankId = 1;
	public bool IsPlayer;

	public TroopInfo()
	{

	}

	/// <summary>
	/// Copies each of the twelve fields declared here, CurrentHealth included. Subclass fields such
	/// as MovementSpeed keep their defaults.
	/// </summary>
	public TroopInfo(TroopInfo obj){

		this.TroopId = obj.TroopId;
		this.Type = obj.Type;
		this.Name = obj.Name;
		this.MaxHealth = obj.MaxHealth;
		this.CurrentHealth = obj.CurrentHealth;
		this.Damage = obj.Damage;
		this.FireRate = obj.FireRate;
		this.FiringAccoracy = obj.FiringAccoracy;
		this.PositionIndex = obj.PositionIndex;
		this.DeployCost = obj.DeployCost;
		this.UnlockingRankId = obj.UnlockingRankId;
		this.IsPlayer = obj.IsPlayer;

	}
}
