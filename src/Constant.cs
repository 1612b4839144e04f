/*
 * Holds shared enums, tuning values and static state that other scripts read and write, plus two
 * helpers: a direction angle between two points and a plane unlock price lookup. Nothing here
 * resets the static fields, so the current episode, level and death counters keep their values
 * until some caller assigns them.
 */
using UnityEngine;

public static class Constant
{
    public enum BulletSprite
    {
        Rocket,
        YellowBullet,
        LaserShotGreen,
        LaserShotRed,
        Laser,
        Boss_BackMidFireBall,
        Boss_FrontFireball,
        Boss_FrontMidFireball,
        Boss_BarrelFireball,
        Fire1,
        Fire2,
        Fire3,
        Fire4,
        Boss5Lazer,
        LazerLongChain,
        BossLazerScaled,
        Laser2,
        Boss9Fire1,
        Boss9Fire2,
        Boss9Fire3,
        Boss9Fire4,
        SpawnerFire,
        TeleporterFire,
        Boss10Fire1,
        Boss10Fire2,
        Boss4FireLaser
    }

    public enum Sounds
    {
        PLAYERHIT,
        PLAYERSHIELDHIT,
        PLAYERDIE,
        PLAYERDROPBOMB,
        PLAYERPICKUPSOUND,
        BOSSEXPLODE,
        BOSSHIT,
        FIRELAZER,
        BULLETSEND,
        FIRE1,
        FIRE2,
        FIRE3,
        FIRE4,
        ENEMYDIE,
        ENEMYHELIDIE,
        NEWHIGHSCORE,
        MISSILEEXPLOSION,
        LEVELCOMPLETE,
        LEVELFAIL,
        COUNTER,
        SHIPACCELERATION,
        XP_INCREASE,
        WATER_SYNC,
        BUTTONPRESS,
    }

    /// <summary>
    /// Bullet_Count is pinned to 0 and the rest number upward in order, ending with NONE at 13, so
    /// inserting a member shifts every later value.
    /// </summary>
    public enum PICK_UP
    {
        Bullet_Count = 0,
        Rocket1,
        TrackerGun,
        Rocket2,
        LazerTracker,
        Lazer,
        Wingmen,
        TwinLaser,
        Coins,
        Health,
        Shield,
        Bomb,
        Cash,
        NONE
    }

    /// <summary>
    /// Values start at 1, so a zero-initialised Upgrades matches no named member.
    /// </summary>
    public enum Upgrades
    {
        Attack = 1,
        FireSpeed = 2,
        Health = 3,
        Speed = 4,
        Regeneration = 5,
        None = 6,
    }
	
    public enum Theater
    {
        AIR=0,
        LAND=1,
        SEA=2,
    }

    public enum BOOL_STATE
    {
        OFF = 0,
        ON = 1
    }

    public enum Bullet_Pattern
    {
        STRAIGHT = 0,
        CIRCULAR,
        FOLLOW,
        SPIRAL,
        WAVE,
        CLUSTER,
        LASER,
        OCCILATING,
        FOLLOWSHOT_3D,
        AIM_AND_SHOOT,
    }

    public enum Bomb_Type
    {
        RADIUS = 0,
        STRAIGHT,
        LRTD
    }

    public enum CurrentView
    {
        MAIN,
        WEAPON,
        UPGRADES
    }

    /// <summary>
    /// Numbering starts at 1, so Heli1 is 1 and Heli4 is 4; SlotEquiment below likewise runs from 1
    /// to 8.
    /// </summary>
    public enum PlayerPlane
    {
        Heli1 = 1,
        Heli2,
        Heli3,
        Heli4
    }

    public enum SlotEquiment
    {
        MISSILE1 = 1,
        MISSILE2,
        MISSILE3,
        MISSILE4,
        BOMB1,
        BOMB2,
        BOMB3,
        BOMB4
    }
    //Properties
    public static bool IsSeaLevel
    {
        // The getter takes no input and returns true on every call.
        get
        {
            return true;
        }
    }

    //Config
    public static int RATE_US_CASH_REWARD = 30;
    public static int FB_LIKE_CASH_REWARD = 30;
    public const int FuelRefillCost = 1000;
    //variables
    public static bool IS_LEVEL_COMPLETE_SCREEN_ACTIVE;
    public static bool IS_TUTORIAL_ACTIVE;
    public static bool IS_CURRENTLY_PLAYING_TUTORIAL;
    public static CurrentView selectedView;
    public static bool showWeaponMenuInArsenal;

    public static bool IS_BOSS_LEVEL;

    public static float GroundEnemyCount;
    public static float EnemyDeathCount;
    public static float enemyDeathStreek;
    public static float enemySurvivalScore;
    public static float bossSurvivalScore;
    public static float BossHealth;

    public static bool ShowStoreOnMain;
    public static bool ShowLevelsOnMain;
    //level
    public static int CURRENT_EP = 1;
    public static int CURRENT_LVL = 1;
    public static int LEVEL_PER_EPISODE = 10;
	
    //Methods
    public static float getAngle(Vector2 destVect, Vector2 startVect)
    {
        // Returns the direction from startVect to destVect in radians, from Atan2 of the
        // difference, in the range -pi to pi; start (0,0) and dest (0,1) give pi/2, about 1.571.
        float x = destVect.x - startVect.x;
        float y = destVect.y - startVect.y;
        float angle = Mathf.Atan2(y, x);
        return angle;
    }

    public static int getPlaneUnlockPrice(Constant.PlayerPlane plane)
    {
        // Heli2 reuses FuelRefillCost, so it costs 1000; Heli3 costs 2500 and Heli4 5000, while
        // Heli1 and any other value fall through to 0.
        switch (plane)
        {
            case PlayerPlane.Heli2:
                return Constant.FuelRefillCost;
            case PlayerPlane.Heli3:
                return 2500;
            case PlayerPlane.Heli4:
                return 5000;
        }

        return 0;
    }

    public static float GAME_TIMESCALE = 1;
}
