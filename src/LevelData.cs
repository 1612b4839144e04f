/*
 * ScriptableObject asset holding one level's setup: unit and mission enums, positions, PAB counts,
 * timing and the enemy lists.
 */
using UnityEngine;

public class LevelData : ScriptableObject 
{
    public enum UnitType
    {
        Cops,
        Gangsters
    }

    public enum MissionType
    {
        StandAndDeliver,
        PointAtoB
    }

    public UnitType unitType = UnitType.Cops;
    public MissionType missionType = MissionType.StandAndDeliver;

    /// <summary>
    /// Range limits the inspector sliders: SADLevelPosition to 0–7 and PABLevelPosition to 0–6.
    /// </summary>
    [Range(0, 7)]
    public int SADLevelPosition = 0;

    [Range(0, 6)]
    public int PABLevelPosition = 0;

    public int PABStartEnemyCount = 1;
    public int PABEscapeCount = 1;

    /// <summary>
    /// Range keeps startDelay between 1 and 10 in the inspector, and levelTime has no such bound.
    /// </summary>
    [Range(1.0f, 10.0f)]
    public float startDelay = 1.0f;                                      // Delay before the first wave
    public float levelTime = 60.0f;                                      // Level duration in seconds
    public int[] enemyCount;                                             // Number of enemies to create
    public EnemyDO[] enemyData;                                          // Data object references    
}
