using UnityEngine;

/// <summary>
/// Game-wide flags and the player's profile, shared by the menu and the gameplay scenes.
/// </summary>
public class GameConstants
{
    public static bool IsBeginPressed = false;
    public static bool IsLogsEnabled = false;
    public static bool IsPinchZoom = false;

    /// <summary>
    /// Set by MainMenuManager from the saved profile, or a new one for a new player.
    /// </summary>
    public static PlayerGameData PLAYER_DATA;

    public static float PLAYER_EXTRA_DAMAGE_VALUE = 0;
    public static float PLAYER_EXTRA_HEALTH_VALUE = 0;
    public static float PLAYER_EXTRA_ACCURACY_VALUE = 0;

    public enum TroopType
    {
        Soldier,
        Tank,
        Helicopter
    }

    public enum WeaponType
    {
        TYPE1,
        TYPE2
    }
}
