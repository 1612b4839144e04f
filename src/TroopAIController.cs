using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A troop's AI: while it is on, it waits its initial wait, then fires at its target every FireRate
/// seconds with the troop's weapon, and takes a standing troop of the other side when its target
/// falls.
/// </summary>
public class TroopAIController : MonoBehaviour
{
    public Transform Target;
    public bool IsAIEnabled;
    float wait;

    public void SetTarget(Transform target)
    {
        Target = target;
    }

    public void EnableAI()
    {
        IsAIEnabled = true;
        PlayerTroopsController troops = FindObjectOfType<PlayerTroopsController>();
        wait = CommonMethods.GetInitialWait(GetComponent<TroopController>().info, troops.Players.Count + troops.Enemies.Count);
    }

    public void DisableAI()
    {
        IsAIEnabled = false;
    }

    void Update()
    {
        if (!IsAIEnabled)
            return;
        wait -= Time.deltaTime;
        if (wait > 0)
            return;
        if (!Target.gameObject.activeInHierarchy)
        {
            PlayerTroopsController troops = FindObjectOfType<PlayerTroopsController>();
            List<GameObject> others = tag == "Player" ? troops.Enemies : troops.Players;
            // None left: it holds fire.
            if (others.Count == 0)
                return;
            Target = others[0].GetComponent<TroopController>().TargetPoint;
        }
        Fire(GetComponent<TroopController>().info);
    }

    void Fire(TroopInfo info)
    {
        wait = info.FireRate;
        // The weapons take accuracy as a chance from 0 to 1.
        float accuracy = info.FiringAccoracy / 100f;
        TankModel tank = GetComponentInChildren<TankModel>();
        GrenadeController thrower = GetComponentInChildren<GrenadeController>();
        if (tank)
        {
            tank.FireController.FireRocket(GameConstants.WeaponType.TYPE1, Target, info.Damage, accuracy);
        }
        else if (thrower)
        {
            thrower.ThrowGrenade(Target, info.Damage);
        }
        else
        {
            GetComponentInChildren<BulletController>().FireBullet(GameConstants.WeaponType.TYPE1, Target, info.Damage, accuracy);
        }
    }
}
