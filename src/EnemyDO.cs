using UnityEngine;

/// <summary>
/// Enemy data object.
/// </summary>

[System.Serializable]
public class EnemyDO
{
    #region FIELD
    /// <summary>
    /// Values are explicit so serialized enemy data keeps its meaning if members are reordered; new
    /// types need new numbers.
    /// </summary>
    public enum Type {                      // Defines enemy type
        SoldierMg = 0,
        SoldierRocket = 1,
        Car = 2,
        Tank = 3,
        Helicopter = 4
    }

    //Points
    //Points for killing a soldier
    public const int KP_SOLDIER = 1;
    public const int KP_COMMANDO = 2;
    public const int KP_COPCAR = 4;
    public const int KP_COPTER = 10;
    public const int KP_TANK = 20;

    //Cash for killing
    public const int CASH_SOLDIER = 10;
    public const int CASH_ROCKET = 15;
    public const int CASH_COPCAR = 65;
    public const int CASH_COPTER = 125;
    public const int CASH_TANK = 365;

    /// <summary>
    /// Every field below is copied by copyValues, so a field added here must be added there too.
    /// </summary>
    public Type type;                       // Enemy type
    public float health;                    // Max health
    public float fireDamage;                // Fire damage in HP per second
    public float fireRate;                  // Bullets per second
    public float moveSpeed;                 // Current move speed
    public float stopDistance;              // Stop distance
    public float recycleDelay;              // Time until the enemy recycles back to the pool
    #endregion //FIELD

    #region METHOD
    /// <summary>
    /// Copy values
    /// </summary>
    /// <param name="edo">EnemyDO</param>
    public void copyValues(EnemyDO edo)
    {
           // Overwrites every field in place, so pooled enemies can be reset to fresh settings
           // without allocating a new object.
           this.type = edo.type;
           this.health = edo.health;
           this.fireDamage = edo.fireDamage;
           this.fireRate = edo.fireRate;
           this.moveSpeed = edo.moveSpeed;
           this.stopDistance = edo.stopDistance;
           this.recycleDelay = edo.recycleDelay;
    }
    #endregion //METHOD
}
