/*
 * Drive the game's scenes end to end. Each test resets shared state and opens a scene, then calls
 * component handlers or presses named buttons. It advances simulated time with EngineHost.Run or
 * Frame and checks transforms, counters, UI text and static game settings. OpenLevel fixes the
 * order: reset, then player data, then open. The other helpers build bare components, compare
 * vectors with a tolerance, and read troop targets or AI flags. Static values such as
 * CameraEffects.OnZoomChanged and GameConstants.PLAYER_EXTRA_DAMAGE_VALUE outlive a test, so the
 * tests that set them clear them before they end.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameplayTests
{
    /// <summary>
    /// Host.Fresh runs first so that the PlayerGameData assigned next is the one the level opens
    /// with. Passing null gives a default PlayerGameData.
    /// </summary>
    static void OpenLevel(PlayerGameData player = null)
    {
        Host.Fresh();
        GameConstants.PLAYER_DATA = player ?? new PlayerGameData();
        Host.Open("Level0");
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Passes when the two points are less than 0.01 apart, which suits positions built up over
        // physics or frame steps. On failure the message prints both vectors.
        Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
    }

    /// <summary>
    /// Creates a new GameObject that carries only T, so the component runs without any of the
    /// scene's setup. Callers wire up or deactivate whatever else it needs.
    /// </summary>
    static T Part<T>(string name) where T : Component
    {
        return new GameObject(name, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// Holding fire for 1 s in 0.05 s steps must spend between 5 and 10 of the 60 rounds. The
    /// bullet bar shows the count over 60, so 54 rounds gives 0.9.
    /// </summary>
    [Fact]
    public void HudFiresHeldRoundsReloadsAnEmptyClipAndRefillsTheRocketBar()
    {
        OpenLevel();
        Copter3DHUDHandler hud = Host.Find<Copter3DHUDHandler>();
        Image bullets = hud.bulletBase.GetComponent<Image>(), rockets = hud.rocketBase.GetComponent<Image>();
        Assert.Equal(1f, bullets.fillAmount);
        hud.FireBulletsStart();
        EngineHost.Run(1f, 0.05f);
        Assert.InRange(hud.bulletCannon.currentCount, 50, 55);
        Assert.Equal(hud.bulletCannon.currentCount / 60f, bullets.fillAmount, 5);
        // With one round left, the next shot empties the clip. After release and 2.5 s the clip
        // must be back at 60 and the bar full.
        hud.bulletCannon.currentCount = 1;
        EngineHost.Run(0.5f, 0.05f);
        hud.FireBulletsStop();
        Assert.Equal(0, hud.bulletCannon.currentCount);
        EngineHost.Run(2.5f, 0.05f);
        Assert.Equal(60, hud.bulletCannon.currentCount);
        Assert.Equal(1f, bullets.fillAmount);
        // Rockets held for 1.5 s and then left alone for 1.5 s must end with 2 in the launcher.
        hud.FireRocketsStart();
        EngineHost.Run(1.5f, 0.05f);
        hud.FireRocketsStop();
        EngineHost.Run(1.5f, 0.05f);
        Assert.Equal(2, hud.rocketCannon.currentCount);

        // Forward for 1 s and then backward for 0.5 s must leave the camera holder 5 units along
        // its view direction. The extra second after release checks that movement stops with the
        // buttons.
        Transform view = GameObject.FindGameObjectWithTag("CameraHolder").transform;
        Vector3 start = view.position;
        hud.OnForwardDown();
        EngineHost.Run(1f, 0.05f);
        hud.OnBackwardDown();
        EngineHost.Run(0.5f, 0.05f);
        hud.OnButtonUp();
        EngineHost.Run(1f);
        Near(start + view.forward * 5, view.position);

        // One rocket shot leaves the rocket bar between 0.01 and 0.1 after 0.1 s. Switching the
        // HUD off and on must not stop the refill, which must reach 1 within 3.2 s.
        hud.OnRocketFire();
        EngineHost.Run(0.1f);
        Assert.InRange(rockets.fillAmount, 0.01f, 0.1f);
        hud.gameObject.SetActive(false);
        hud.gameObject.SetActive(true);
        EngineHost.Run(3.2f);
        Assert.Equal(1f, rockets.fillAmount);

        // zoom must reach CameraEffects. recalibrate must start play: the begin flag is set, the
        // radar is shown and the tap-to-play prompt is hidden.
        hud.zoom();
        Assert.True(Host.Find<CameraEffects>().isZoomed);
        hud.recalibrate();
        Assert.True(GameConstants.IsBeginPressed && hud.radar.gameObject.activeSelf && !hud.TapToPlay.activeSelf);
    }

    /// <summary>
    /// Zooming in must move the camera to local (0, 2, 12) at a 20 degree field of view, and
    /// zooming out must return it to (0, 10, -40) at 60. Each change is reported through the static
    /// OnZoomChanged hook.
    /// </summary>
    [Fact]
    public void ScopeZoomsInAndOutAndShakesBack()
    {
        OpenLevel();
        CameraEffects effects = Host.Find<CameraEffects>();
        Camera camera = effects.myCamera.GetComponent<Camera>();
        bool zoomed = false;
        CameraEffects.OnZoomChanged = z => zoomed = z;
        effects.changeZoom();
        EngineHost.Run(2f);
        Assert.True(zoomed && effects.isZoomed && effects.zoomSound.isPlaying);
        Assert.Equal(new Vector3(0, 2, 12), effects.myCamera.transform.localPosition);
        Assert.Equal(20f, camera.fieldOfView, 3);
        effects.changeZoom();
        EngineHost.Run(2f);
        Assert.False(zoomed);
        Assert.Equal(new Vector3(0, 10, -40), effects.myCamera.transform.localPosition);
        Assert.Equal(60f, camera.fieldOfView, 3);
        effects.Zoom_Tutorial();
        // The hook is static, so it is cleared right after Zoom_Tutorial; otherwise later zoom
        // changes would keep writing into this test's local.
        CameraEffects.OnZoomChanged = null;
        Assert.True(effects.isZoomed);

        // The hit shake must still displace the effects object after 0.3 s. The exact equality a
        // second later holds because the iTween stub puts a finished shake back on its recorded
        // start rather than leaving it at the last random offset.
        effects.hitShakeCamera();
        EngineHost.Run(0.3f);
        Assert.NotEqual(new Vector3(0, 10, -40), effects.transform.localPosition);
        EngineHost.Run(1f);
        Assert.Equal(new Vector3(0, 10, -40), effects.transform.localPosition);
    }

    [Fact]
    public void CameraTurnsAndMovesWithTheControlsAndTouches()
    {
        OpenLevel();
        GameObject holder = GameObject.FindGameObjectWithTag("CameraHolder");
        CameraMovement movement = holder.GetComponent<CameraMovement>();
        // Turning left by 0.5 and up by 2 must leave the Main Camera child pitched by 0.6 degrees,
        // with no yaw or roll.
        movement.OnCameraLeft(0.5f);
        movement.OnCameraUp(2f);
        Assert.Equal(new Vector3(0.6f, 0, 0), holder.transform.FindChild("Main Camera").localRotation.eulerAngles);
        // A zero joystick vector must leave the holder at the origin. (10, 1) must yaw it to 30
        // degrees and carry it into positive x and z.
        movement.HandleJoystickMovedEvent(new Vector2(0, 0));
        Assert.Equal(Vector3.zero, holder.transform.position);
        movement.HandleJoystickMovedEvent(new Vector2(10, 1));
        Assert.Equal(30f, holder.transform.rotation.eulerAngles.y, 3);
        Assert.True(holder.transform.position.x > 0 && holder.transform.position.z > 0);
        // ClampAngle wraps before it clamps: 370 becomes 10, which is inside the range, while -100
        // is held at the lower bound of -80.
        Assert.Equal(new[] { 10f, -80f }, new[] { CameraMovement.ClampAngle(370, -80, 80), CameraMovement.ClampAngle(-100, -80, 80) });

        TouchCamera2 touch = holder.GetComponent<TouchCamera2>();
        Camera camera = holder.GetComponentInChildren<Camera>();
        // The bounds are widened to plus or minus 100 so that the drag result below is not
        // clamped.
        touch.minX = touch.minY = touch.minZ2 = -100;
        touch.maxX = touch.maxY = touch.maxZ2 = 100;
        holder.transform.position = Vector3.zero;
        // A single moved touch with delta (10, 20) must shift the holder to (-1, 0, -2). That is
        // opposite to the drag and a tenth of its size, with screen y mapped to world z.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 20) } };
        EngineHost.Frame(0.1f);
        Assert.Equal(new Vector3(-1, 0, -2), holder.transform.position);
        camera.fieldOfView = 10;
        // The two touches at x 0 and 10 move toward each other by 5 each, so they were 20 apart a
        // frame earlier and are 10 apart now. This pinch must set the pinch-zoom flag and widen
        // the field of view from 10 to 15.
        Input.touches = new[] { new Touch { position = new Vector2(0, 0), deltaPosition = new Vector2(5, 0) }, new Touch { position = new Vector2(10, 0), deltaPosition = new Vector2(-5, 0) } };
        EngineHost.Frame();
        Assert.True(GameConstants.IsPinchZoom);
        Assert.Equal(15f, camera.fieldOfView, 3);
        // With isOrthographic set, the same pinch must drive orthographicSize instead, which is
        // expected at 10 after the frame.
        touch.isOrthographic = true;
        EngineHost.Frame();
        Assert.Equal(10f, camera.orthographicSize, 3);
    }

    /// <summary>
    /// The intro must start at startingPosition with its parent 50 units down, the tk2d camera on
    /// and the fade almost opaque. Within 3 s it must reach the origin, lift the parent to 0, clear
    /// the fade and show the Hud.
    /// </summary>
    [Fact]
    public void CameraIntroFadesShowsTheHudAndRestoresThePose()
    {
        OpenLevel();
        CameraIntroAnimationController intro = Host.Find<CameraIntroAnimationController>();
        Assert.Equal(intro.startingPosition, intro.transform.localPosition);
        Assert.Equal(-50, intro.transform.parent.localPosition.y);
        Assert.True(intro.transform.FindChild("tk2dCamera").gameObject.activeSelf);
        Assert.InRange(intro.GetComponent<CameraFade>().currentColor.a, 0.9f, 1f);
        EngineHost.Run(3f);
        Assert.Equal(Vector3.zero, intro.transform.localPosition);
        Assert.Equal(0, intro.transform.parent.localPosition.y);
        Assert.Equal(0f, intro.GetComponent<CameraFade>().currentColor.a, 3);
        Assert.True(GameObject.FindGameObjectWithTag("Hud").activeSelf);

        // A bare CameraInitialMovement, with no scene setup, must reach its fixed local position
        // within 1.5 s.
        CameraInitialMovement mover = Part<CameraInitialMovement>("Mover");
        EngineHost.Run(1.5f);
        Assert.Equal(new Vector3(-2166, 546, 3284), mover.transform.localPosition);
    }

    /// <summary>
    /// Pause must be ignored until the battle has begun. Once paused, time scale, audio volume and
    /// the Danse animation speed all drop to 0, and resume returns them to 1. CommonMethods._sync
    /// must give a value only while the game is paused.
    /// </summary>
    [Fact]
    public void PauseStopsTheGameAndResumeOrMainMenuStartsItAgain()
    {
        OpenLevel();
        PauseScript pause = Host.Find<PauseScript>();
        // PausePanel is private, so it is read through reflection.
        GameObject panel = (GameObject)typeof(PauseScript).GetField("PausePanel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pause);
        AnimationState dance = Host.Find<Animation>()["Danse"];
        pause.onPauseClicked();
        Assert.False(CommonMethods.isPaused());
        GameConstants.IsBeginPressed = true;
        pause.onPauseClicked();
        Assert.True(CommonMethods.isPaused() && panel.activeSelf);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { Time.timeScale, AudioListener.volume, dance.speed });
        Assert.NotNull(CommonMethods._sync(pause));
        panel.GetComponent<PausePanelScript>().onResumePressed();
        Assert.False(CommonMethods.isPaused() || panel.activeSelf);
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { Time.timeScale, AudioListener.volume, dance.speed });
        Assert.Null(CommonMethods._sync(pause));

        // Going to the main menu from pause must disable the first Player's collider and restore
        // the volume at once. The switch from Level0 to UIMain must come between 1.9 s and 2.1 s
        // later.
        pause.onPauseClicked();
        panel.GetComponent<PausePanelScript>().onMainMenuPressed();
        Assert.False(GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>().enabled);
        Assert.Equal(1f, AudioListener.volume);
        EngineHost.Run(1.9f);
        Assert.Equal("Level0", Application.loadedLevelName);
        EngineHost.Run(0.2f);
        Assert.Equal("UIMain", Application.loadedLevelName);
    }

    [Fact]
    public void WeaponsRoundsFlyToTheirTargetsAndPassTheDamageToThoseTroops()
    {
        OpenLevel();
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player"), enemies = GameObject.FindGameObjectsWithTag("Enemy");
        TroopController enemy = enemies[0].GetComponent<TroopController>(), other = enemies[1].GetComponent<TroopController>(), player = players[0].GetComponent<TroopController>();
        BulletController gun = players[0].GetComponent<BulletController>();
        // With 0 as the last argument the bullet has no target and is gone after one frame. With 1
        // it keeps enemy.TargetPoint and lasts less than 0.2 s. Finding a single Bullet each time
        // shows the round is reused, and firing with 0 again clears its old target.
        gun.FireBullet(GameConstants.WeaponType.TYPE1, enemy.TargetPoint, 25, 0);
        Bullet fired = Object.FindObjectsOfType<Bullet>().Single();
        Assert.Equal(new object[] { "Enemy", 25f, null }, new object[] { fired.TargetTag, fired.damage, fired.target });
        // The launch force is 6000 along the line to the target, on top of a constant relative
        // push of 3000 forward.
        Assert.Equal(new Vector3(0, 0, 3000), fired.GetComponent<ConstantForce>().relativeForce);
        Near((enemy.TargetPoint.position - gun.transform.position).normalized * 6000, fired.GetComponent<Rigidbody>().GetAccumulatedForce());
        EngineHost.Frame();
        Assert.False(fired.gameObject.activeSelf);
        gun.FireBullet(GameConstants.WeaponType.TYPE1, enemy.TargetPoint, 25, 1);
        Assert.Same(fired, Object.FindObjectsOfType<Bullet>().Single());
        Assert.Same(enemy.TargetPoint, fired.target);
        EngineHost.Run(0.2f);
        Assert.False(fired.gameObject.activeSelf);
        gun.FireBullet(GameConstants.WeaponType.TYPE1, enemy.TargetPoint, 25, 0);
        Assert.Null(fired.target);

        // A rocket pushes with 8000 toward its target, or along world forward when the target is
        // null.
        RocketController launcher = players[2].GetComponent<TankModel>().FireController;
        launcher.FireRocket(GameConstants.WeaponType.TYPE1, other.TargetPoint, 40, 1);
        Rocket rocket = Host.Find<Rocket>();
        Assert.Equal(new object[] { "Enemy", 40f, other.TargetPoint }, new object[] { rocket.TargetTag, rocket.damage, rocket.target });
        Near((other.TargetPoint.position - launcher.transform.position).normalized * 8000, rocket.GetComponent<Rigidbody>().GetAccumulatedForce());
        launcher.FireRocket(GameConstants.WeaponType.TYPE1, null, 40, 1);
        Near(Vector3.forward * 8000, Object.FindObjectsOfType<Rocket>().Single(r => r != rocket).GetComponent<Rigidbody>().GetAccumulatedForce());

        // The enemy's new thrower borrows the player's grenade list and pushes with 500 toward
        // players[0].
        GrenadeController thrower = enemies[1].AddComponent<GrenadeController>();
        thrower.Grenades = players[1].GetComponent<GrenadeController>().Grenades;
        thrower.ThrowGrenade(player.TargetPoint, 60);
        Grenade grenade = Host.Find<Grenade>();
        Assert.Equal(new object[] { "Player", 60f, player.TargetPoint }, new object[] { grenade.TargetTag, grenade.damage, grenade.target });
        Near((player.TargetPoint.position - thrower.transform.position).normalized * 500, grenade.GetComponent<Rigidbody>().GetAccumulatedForce());
        // After 1 s exactly one hit of each kind has landed. The first enemy goes from 100 to 75
        // after one 25 bullet, the other enemy from 100 to 60 after one 40 rocket, and the first
        // player from 100 to 40 after the 60 grenade. By then the rockets and the grenade are
        // gone.
        EngineHost.Run(1f);
        Assert.Equal(new[] { 75f, 60f, 40f }, new[] { enemy.info.CurrentHealth, other.info.CurrentHealth, player.info.CurrentHealth });
        Assert.Null(Host.Find<Rocket>());
        Assert.Null(Host.Find<Grenade>());
    }

    /// <summary>
    /// Returns the TargetPoint of each troop's TroopController, in the order given.
    /// </summary>
    static Transform[] Targets(System.Collections.Generic.IEnumerable<GameObject> side) { return side.Select(t => t.GetComponent<TroopController>().TargetPoint).ToArray(); }

    static bool AIOn(GameObject troop) { return troop.GetComponent<TroopAIController>().IsAIEnabled; }

    [Fact]
    public void BattlePlaysOutFromBeginToOneResultAndTheSurvivorsDance()
    {
        OpenLevel();
        Scenes.Press("Begin");
        PlayerTroopsController troops = Host.Find<PlayerTroopsController>();
        GameObject[] players = troops.Players.ToArray(), enemies = troops.Enemies.ToArray();
        // Players take enemies in turn, repeating the enemy list to cover all three: players 0, 1
        // and 2 aim at enemies 0, 1 and 0. The two enemies aim at players 0 and 1.
        Assert.Equal(Targets(enemies).Concat(Targets(enemies)).Take(3), players.Select(p => p.GetComponent<TroopAIController>().Target));
        Assert.Equal(Targets(players).Take(2), enemies.Select(e => e.GetComponent<TroopAIController>().Target));
        Assert.All(players.Concat(enemies), t => Assert.True(AIOn(t)));
        Assert.Equal(new[] { "3", "2" }, new[] { Host.Text("PlayerTroops"), Host.Text("EnemyTroops") });
        // Starting health is 100, 150 and 600 for the players and 100 for each enemy. 2.9 s later
        // no troop may have lost any.
        Assert.Equal(new[] { 100f, 150f, 600f, 100f, 100f }, players.Concat(enemies).Select(t => t.GetComponent<TroopController>().info.CurrentHealth));
        EngineHost.Run(2.9f);
        Assert.All(players.Concat(enemies), t => Assert.Equal(t.GetComponent<TroopController>().info.MaxHealth, t.GetComponent<TroopController>().info.CurrentHealth));

        // A minute of simulated battle must end in a win. The enemies are inactive with AI off,
        // the surviving players stop their AI, and every surviving soldier plays Danse. The player
        // count text matches however many troops survive.
        EngineHost.Run(60f);
        GameplayUIController ui = Host.Find<GameplayUIController>();
        Assert.True(ui.WinPanel.gameObject.activeSelf && !ui.FailPanel.gameObject.activeSelf);
        Assert.Equal(new[] { troops.Players.Count.ToString(), "0" }, new[] { Host.Text("PlayerTroops"), Host.Text("EnemyTroops") });
        Assert.All(enemies, e => Assert.False(e.activeSelf || AIOn(e)));
        Assert.All(troops.Players, p => Assert.False(AIOn(p)));
        Assert.All(troops.Players.Where(p => p.GetComponent<SoldierController>()), p => Assert.True(p.GetComponent<Animation>().IsPlaying("Danse")));
    }

    [Fact]
    public void AFallenTroopLeavesTheBattleItsAttackersRetargetAndAFallenSideLoses()
    {
        OpenLevel();
        PlayerTroopsController troops = Host.Find<PlayerTroopsController>();
        // AutoAIEnabled is cleared before Begin so that no troop starts its AI and the sniper can
        // be switched on alone.
        troops.AutoAIEnabled = false;
        Scenes.Press("Begin");
        GameObject[] players = troops.Players.ToArray(), enemies = troops.Enemies.ToArray();
        Assert.All(players.Concat(enemies), t => Assert.False(AIOn(t)));
        TroopAIController sniper = players[0].GetComponent<TroopAIController>();
        sniper.EnableAI();
        // 100 damage kills the first enemy outright. It is deactivated, its AI stops and it is
        // removed from Enemies, which leaves the count at 1. Within 5.1 s the sniper must switch
        // its target to the remaining enemy.
        enemies[0].GetComponent<TroopController>().TakeDamage(100);
        Assert.False(enemies[0].activeSelf || AIOn(enemies[0]));
        Assert.Equal(new[] { enemies[1] }, troops.Enemies);
        Assert.Equal("1", Host.Text("EnemyTroops"));
        EngineHost.Run(5.1f);
        Assert.Same(Targets(enemies)[1], sniper.Target);

        troops.EnableAllTroopsAI();
        Assert.All(troops.Players.Concat(troops.Enemies), t => Assert.True(AIOn(t)));
        // 1000 damage is more than any player's health, including the tank's 600, so every player
        // falls. The fail panel shows, the last enemy's AI stops, and Continue returns to UIMain
        // within 2.1 s.
        foreach (GameObject player in players) player.GetComponent<TroopController>().TakeDamage(1000);
        GameplayUIController ui = Host.Find<GameplayUIController>();
        Assert.True(ui.FailPanel.gameObject.activeSelf && !ui.WinPanel.gameObject.activeSelf);
        Assert.False(AIOn(enemies[1]));
        Scenes.Press("Continue");
        EngineHost.Run(2.1f);
        Assert.Equal("UIMain", Application.loadedLevelName);
    }

    /// <summary>
    /// At rank 2 the soldier item, which unlocks at rank 3, shows its lock when first enabled. The
    /// tank item unlocks at rank 2 and shares the same lock object. After UnlockTroop and the
    /// tank's own start, that lock is hidden.
    /// </summary>
    [Fact]
    public void TroopStatsComeFromTroopsDataWithThePlayersBonuses()
    {
        OpenLevel();
        GameConstants.PLAYER_DATA.RankLevel = 2;
        GameConstants.PLAYER_EXTRA_DAMAGE_VALUE = 5;
        GameObject item = new GameObject("Item");
        // The item is built while inactive so that all its fields are set before its components
        // first run on activation.
        item.SetActive(false);
        TroopItem soldier = item.AddComponent<TroopItem>();
        soldier.troopInfo = new TroopInfo { TroopId = 2, UnlockingRankId = 3 };
        soldier.LockedState = new GameObject("Locked");
        soldier.LockedState.SetActive(false);
        TroopItem tank = Part<TroopItem>("Tank");
        tank.gameObject.SetActive(false);
        tank.troopInfo = new TroopInfo { TroopId = 1, Type = GameConstants.TroopType.Tank, UnlockingRankId = 2 };
        tank.LockedState = soldier.LockedState;
        item.SetActive(true);
        EngineHost.Frame();
        Assert.True(soldier.LockedState.activeSelf);
        soldier.UnlockTroop();
        tank.gameObject.SetActive(true);
        EngineHost.Frame();
        // The extra damage is cleared right after the frame that read it. So LoadTroopsBasicData
        // below returns the tank's plain 80, while the tank item already holds 85, which is 80
        // plus the 5.
        GameConstants.PLAYER_EXTRA_DAMAGE_VALUE = 0;
        Assert.False(soldier.LockedState.activeSelf);
        Assert.Equal(new[] { 35f, 150f, 150f, 85f, 1.5f }, new[] { soldier.troopInfo.Damage, soldier.troopInfo.MaxHealth, soldier.troopInfo.CurrentHealth, soldier.troopInfo.FiringAccoracy, soldier.troopInfo.FireRate });
        Assert.Equal(new[] { 85f, 600f, 3f }, new[] { tank.troopInfo.Damage, tank.troopInfo.CurrentHealth, tank.troopInfo.FireRate });

        // Loading overwrites the values passed in with stored stats for each type. A soldier gets
        // 20 damage and 100 health even when passed 1, and a tank gets 80 damage and 600 maximum
        // health.
        TroopInfo[] loaded = CommonMethods.LoadTroopsBasicData(new[] { new TroopInfo { CurrentHealth = 1 }, new TroopInfo { Type = GameConstants.TroopType.Tank } });
        Assert.Equal(new[] { 20f, 100f, 80f, 600f }, new[] { loaded[0].Damage, loaded[0].CurrentHealth, loaded[1].Damage, loaded[1].MaxHealth });
        // Positions 0, 25 and 95, with limits of 5, 30 and 60, must give initial waits of 3 to 5,
        // 7 to 8 and 45 to 47 seconds.
        Assert.InRange(CommonMethods.GetInitialWait(new TroopInfo(), 5), 3f, 5f);
        Assert.InRange(CommonMethods.GetInitialWait(new TroopInfo { PositionIndex = 25 }, 30), 7f, 8f);
        Assert.InRange(CommonMethods.GetInitialWait(new TroopInfo { PositionIndex = 95 }, 60), 45f, 47f);
    }

    /// <summary>
    /// Flag ID 5 must put texture 5 on the player's flag and any other texture on the enemy's.
    /// After 0.5 s the flags hang off the first Player and Enemy objects at height 38, with the
    /// player's flag 5.5 units back.
    /// </summary>
    [Fact]
    public void FlagsShowThePlayersFlagAndADifferentEnemyFlagOnEachSide()
    {
        OpenLevel(new PlayerGameData { PlayerFlagID = 5 });
        FlagManager flags = Host.Find<FlagManager>();
        Assert.Same(flags.Flags[5], flags.FlagMaterial.mainTexture);
        Assert.Contains(flags.EnemyFlagMaterial.mainTexture, flags.Flags.Where((f, i) => i != 5));
        EngineHost.Run(0.5f);
        Assert.Same(GameObject.FindGameObjectWithTag("Player").transform, flags.PlayerFlag.transform.parent);
        Assert.Same(GameObject.FindGameObjectWithTag("Enemy").transform, flags.EnemyFlag.transform.parent);
        Assert.Equal(new Vector3(0, 38, -5.5f), flags.PlayerFlag.transform.localPosition);
        Assert.Equal(new Vector3(0, 38, 0), flags.EnemyFlag.transform.localPosition);
    }

    [Fact]
    public void AWonMissionShowsItsScreenPaysItsRewardAndOpensTheNextMission()
    {
        // The run starts from the menu with 75 coins and full fuel, enters mission 1 and begins
        // it, giving each press one simulated second.
        Host.Fresh();
        UGUI_Constants.setPlayerCoins(75);
        Host.Open("UIMain");
        FuelManager.FillFuel();
        foreach (string button in new[] { "Episode1", "Mission 1", "Play", "Begin" }) { Scenes.Press(button); EngineHost.Run(1f); }
        UIAppearanceScript screen = Host.Find<GameplayUIController>().WinPanel;
        // Enemies is copied with ToList because each kill removes that troop from the list.
        foreach (GameObject enemy in Host.Find<PlayerTroopsController>().Enemies.ToList()) enemy.GetComponent<TroopController>().TakeDamage(1000);
        // The win screen must show mission 1 and a reward of 100. Cash becomes 100, XP 10 and the
        // unlocked level 2.
        Assert.True(screen.gameObject.activeSelf && Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE);
        Assert.Equal(new[] { "1", "100" }, new[] { screen.LevelNo.text, screen.CoinsText.text });
        Assert.Equal(new[] { 100, 10, 2 }, new[] { ServerPreference.GetCash(), GameConstants.PLAYER_DATA.RankLevelCurrentXP, PreferenceManager.GetLevel() });
        // Pause must do nothing while the win screen is up.
        Scenes.Press("Pause");
        Assert.False(CommonMethods.isPaused());
        // The background fades in: its alpha is between 0.2 and 0.4 after 0.5 s and settles near
        // 0.6 by 3 s. The home button stays hidden and the total coin text stays at 75.
        EngineHost.Run(0.5f);
        Assert.InRange(screen.BG.color.a, 0.2f, 0.4f);
        EngineHost.Run(2.5f);
        Assert.InRange(screen.BG.color.a, 0.58f, 0.6f);
        Assert.False(screen.HomeButton.activeSelf);
        Assert.Equal("75", screen.TotalCoinsText.text);

        // Continue must return to the menu flagged as coming from gameplay, with 100 on the top
        // bar and the second level button of episode 1 now usable.
        Scenes.Press("Continue");
        EngineHost.Run(2.5f);
        Assert.True(UGUI_Constants.isComingFromGameplay);
        Assert.Equal("100", TopBarScript.Instance._PlayerCash.text);
        Scenes.Press("Episode1");
        Assert.True(Object.FindObjectsOfType<Sniper3DLevelWindow>()[1]._LevelButton.interactable);

        // Replaying mission 1 must start with the result-screen and begin flags cleared. A second
        // win adds another 100 to make 200 but leaves the level at 2.
        FuelManager.FillFuel();
        foreach (string button in new[] { "Mission 1", "Play" }) { Scenes.Press(button); EngineHost.Run(1f); }
        Assert.False(Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE || GameConstants.IsBeginPressed);
        Host.Find<GameplayUIController>().SetResult(true, null);
        Assert.Equal(new[] { 200, 2 }, new[] { ServerPreference.GetCash(), PreferenceManager.GetLevel() });
    }

    /// <summary>
    /// A 0.09 s frame must turn the rotor 90 degrees about z, read as 270 after wrapping, which is
    /// 1000 degrees per second. A light set to 8 must dim to 5.82 after ten 0.1 s frames.
    /// </summary>
    [Fact]
    public void RotorsTurnAndFlashlightsFadeWithTime()
    {
        OpenLevel();
        RotorRotation rotor = Host.Find<RotorRotation>();
        FlashLight flash = Host.Find<FlashLight>();
        rotor.transform.localRotation = Quaternion.identity;
        flash.GetComponent<Light>().intensity = 8;
        EngineHost.Frame(0.09f);
        Assert.Equal(270f, rotor.transform.localRotation.eulerAngles.z, 2);
        EngineHost.Run(1f, 0.1f);
        Assert.Equal(5.82f, flash.GetComponent<Light>().intensity, 2);
    }

    [Fact]
    public void HelpersWrapTextAnglesCountersAndCopies()
    {
        Host.Fresh();
        // ResolveTextSize must break at spaces into lines no longer than 4 characters and keep a
        // longer word whole. StraightAngle turns 270 into -90, WrappedAngle turns -90 into 270 and
        // -10 into 350, and both leave 10 unchanged.
        Assert.Equal("ab\ncd\nefghij", CommonMethods.ResolveTextSize("ab cd efghij", 4));
        Assert.Equal(new[] { -90f, 10f, 270f, 350f, 10f }, new[] { CommonMethods.StraightAngle(270), CommonMethods.StraightAngle(10), CommonMethods.WrappedAngle(-90), CommonMethods.WrappedAngle(-10), CommonMethods.WrappedAngle(10) });
        Assert.Equal(new[] { 0, 1000, 2500, 5000 }, new[] { Constant.PlayerPlane.Heli1, Constant.PlayerPlane.Heli2, Constant.PlayerPlane.Heli3, Constant.PlayerPlane.Heli4 }.Select(Constant.getPlaneUnlockPrice));
        // getAngle of (1, 3) from (1, 1) must be pi/2, because their difference (0, 2) points
        // straight along y.
        Assert.Equal(Mathf.PI / 2, Constant.getAngle(new Vector2(1, 3), new Vector2(1, 1)), 5);

        Host.Open("UIMain");
        Text up = Part<Text>("Up"), down = Part<Text>("Down");
        // Counting from 0 to 100 over 1 s must read between 40 and 60 at the half. The sound
        // variant must also play the counter sound. After 1.5 s both texts must show their end
        // values.
        CommonMethods.AnimateText(up, up, 0, 100, 1);
        CommonMethods.AnimateTextWithSound(down, down, 100, 40, 1);
        EngineHost.Run(0.5f);
        Assert.InRange(int.Parse(up.text), 40, 60);
        Assert.True(SoundManagerScript.GetInstance().CounterSound.isPlaying);
        EngineHost.Run(1f);
        Assert.Equal(new[] { "100", "40" }, new[] { up.text, down.text });

        // copyValues and the TroopInfo copy constructor must carry every listed field over.
        EnemyDO enemy = new EnemyDO();
        enemy.copyValues(new EnemyDO { type = EnemyDO.Type.Tank, health = 300, fireDamage = 4, fireRate = 2, moveSpeed = 3, stopDistance = 9, recycleDelay = 5 });
        Assert.Equal(new object[] { EnemyDO.Type.Tank, 300f, 4f, 2f, 3f, 9f, 5f }, new object[] { enemy.type, enemy.health, enemy.fireDamage, enemy.fireRate, enemy.moveSpeed, enemy.stopDistance, enemy.recycleDelay });
        TroopInfo copy = new TroopInfo(new TroopInfo { TroopId = 4, Name = "Sniper", Damage = 12, IsPlayer = true });
        Assert.Equal(new object[] { 4, "Sniper", 12f, true }, new object[] { copy.TroopId, copy.Name, copy.Damage, copy.IsPlayer });
    }
}
