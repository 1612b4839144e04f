/*
 * Builds each scene's objects in code when a level is opened, and works that scene's UI from
 * outside through taps and text reads. Install fills the store's prices and sets
 * EngineHost.BuildLevel to a callback that picks Loading, Gameplay or Menu by level name. Each
 * builder makes objects through Make, wires their fields by hand or with Fill, and ends with Open,
 * which activates the parentless objects Make collected in roots. Press and Texts search the
 * objects found by FindObjectsOfType, so they see whatever scene is loaded. roots is shared across
 * builds, so a builder that skipped Open would leave its roots inactive until the next scene's
 * Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: it builds each scene as its scene file would hold it (objects,
/// components, inspector values, button wiring) when Application.LoadLevel opens it, and passes
/// taps on to buttons. Art is left out: textures and sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Parentless objects made since the last Open, held inactive; Open activates them all and
    /// empties the list, and their children wake with them.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// Must run before the first level load, since the load calls the BuildLevel callback this
    /// sets.
    /// </summary>
    public static void Install()
    {
        // Each price goes to both the gold and the cash product at the same index, so i = 0 gives
        // both first packs "$0.99". Both ID arrays need at least as many entries as this list.
        string[] prices = { "$0.99", "$1.99", "$3.99", "$7.99", "$11.99", "$19.99", "$29.99", "$39.99" };
        for (int i = 0; i < prices.Length; i++)
            AppStore.Catalogue[UGUI_InAppHandler.InAppIDsGold[i]] = AppStore.Catalogue[UGUI_InAppHandler.InAppIDsCash[i]] = prices[i];
        AppStore.Catalogue[UGUI_InAppHandler.InAppID_AdRemoval] = "$2.99";
        EngineHost.BuildLevel = level =>
        {
            // Only the exact name "LoadingScene" builds the loading screen, and any name starting
            // with "Level", such as "Level3", builds gameplay. Every other name, "UIMain"
            // included, builds the menu.
            if (level == "LoadingScene") Loading();
            else if (level.StartsWith("Level")) Gameplay();
            else Menu();
        };
    }

    /// <summary>
    /// Fields that point at other objects are set only after those objects exist; menu.IAPScreen,
    /// for example, waits for the in-app slider. Because the roots stay inactive until Open, each
    /// Awake sees the finished wiring.
    /// </summary>
    public static void Menu()
    {
        // This holder is made outside Make, so it is never in roots and never activated. The
        // templates under it stay inactive in the hierarchy.
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        MainMenuManager menu = Add<MainMenuManager>("MainMenuManager", null);
        // Only the first gun starts unlocked; Gun gives the others their damage from the id.
        Add<LoadGunData>("GunData", null).GunDataList = new[]
        {
            Gun(1, "Sniper Rifle", 1, 0, true), Gun(2, "Long Barrel", 1, 300, false),
            Gun(3, "Silencer", 2, 2000, false), Gun(4, "Hawk Eye", 1, 1000, false),
        };
        SoundManagerScript sound = Add<SoundManagerScript>("SoundManager", null);
        sound.tag = "SoundManager";
        // Fill gives the sound manager's empty public fields objects of their own under it.
        Fill(sound);
        Add<AudioSource>("BGMusic", null).tag = "BGMusic";
        Add<FuelManager>("FuelManager", null);
        Add<UGUI_InAppHandler>("InAppHandler", null);
        // Both scripts share one object because Make adds every listed component to it.
        Make("Services", null, typeof(PlayServicesHandler), typeof(AchievementController));
        Transform canvas = Make("Canvas", null).transform;

        Fill(Add<TopBarScript>("TopBar", canvas));
        FuelButtonScript fuel = Add<FuelButtonScript>("Fuel", canvas);
        // Fill is not run on the fuel button, so its bar and two TextMesh fields are set by hand.
        fuel.bar = Make("FuelBar", fuel.transform).transform;
        fuel.fuelText = Add<TextMesh>("FuelText", fuel.transform);
        fuel.timerText = Add<TextMesh>("FuelTimer", fuel.transform);

        IAPScreenManager iap = Add<IAPScreenManager>("IAPScreen", canvas);
        // The in-app screen starts off screen, at index 1, 2000 units down, until something moves
        // it to index 0.
        iap.IAPScreen = Slider(iap.gameObject, true);
        // Runs after the slider is set, so Fill keeps that slider, since it skips fields that
        // already hold a value.
        Fill(iap);
        // Uses the CoinsPanel and CashPanel that Fill just made, so it must follow Fill(iap). Gold
        // prices come first, then cash prices, each a TextMesh named by its product ID.
        iap.inAppPrices = UGUI_InAppHandler.InAppIDsGold.Select(id => Price(id, iap.CoinsPanel.transform))
            .Concat(UGUI_InAppHandler.InAppIDsCash.Select(id => Price(id, iap.CashPanel.transform))).ToArray();
        Button("Coins", iap.transform, iap.onDirectCoins);
        Button("Cash", iap.transform, iap.onDirectCash);
        Button("IAPBack", iap.transform, iap.onBACK);
        // The menu shares this slider so its Back handler can slide the in-app screen away.
        menu.IAPScreen = iap.IAPScreen;

        GameModes modes = Add<GameModes>("Episodes", canvas);
        modes.ContentPanel = Make("Content", modes.transform, typeof(RectTransform));
        // The episode template holds an OPEN and a LOCKED state panel. The OPEN one starts hidden,
        // and its Title stays empty until the panel is filled.
        GameObject episode = Make("EpisodePanel", prefabs, typeof(RectTransform), typeof(EpisodePanelData));
        EpisodePanelData episodeData = episode.GetComponent<EpisodePanelData>();
        episodeData.Title = Label("Title", episode.transform, "");
        Make("Button", episode.transform, typeof(Button), typeof(Image));
        episodeData.ActivePanel = Make("ActivePanel", episode.transform);
        Label("State", episodeData.ActivePanel.transform, "OPEN");
        episodeData.ActivePanel.SetActive(false);
        episodeData.InActivePanel = Make("InActivePanel", episode.transform);
        Label("State", episodeData.InActivePanel.transform, "LOCKED");
        modes.EpisodePanelPrefab = episode;

        Sniper3DLevelManager levels = Add<Sniper3DLevelManager>("Missions", canvas);
        levels.isScrollablePanel = true;
        levels.LevelButtonContainer = Make("MissionContainer", levels.transform);
        levels.ContentWindow = levels.LevelButtonContainer.transform;
        levels._EpisodeInfo = Add<Sniper3dEpisodeInfo>("EpisodeInfo", levels.transform);
        // Episode numbers the missions from unlockLevel + 1, so Desert, unlocked at 0, holds
        // MISSION 1 to 5, and City, unlocked at 5, holds MISSION 6 to 10.
        levels._EpisodeInfo._EpisodeData = new[] { Episode("Desert", 0), Episode("City", 5) };
        levels.IAPScreen = iap.IAPScreen;
        // The mission template carries its Button on the root, with its labels as the root's
        // children. Texts relies on this layout to mark a locked mission's lines.
        GameObject mission = Make("Mission", prefabs, typeof(Image), typeof(Button), typeof(LevelButtonController), typeof(Sniper3DLevelWindow));
        Sniper3DLevelWindow window = mission.GetComponent<Sniper3DLevelWindow>();
        window._LevelButton = mission.GetComponent<Button>();
        window.LevelTitle = Label("Title", mission.transform, "");
        window.LevelMessage = Label("Message", mission.transform, "");
        window.CashReward = Label("Cash", mission.transform, "");
        window.EnergyRequired = Label("Energy", mission.transform, "");
        levels.LevelButtonPrefab = mission;
        Button("Play", canvas, Add<LevelPlayScript>("LevelPlay", canvas).OnLevelPlay);

        NewStoreScript store = Add<NewStoreScript>("Store", canvas);
        // Unlike the in-app screen, the store starts at its on-screen position, index 0.
        menu.StoreScreen = Slider(store.gameObject, false);
        Transform buyBar = Make("BuyBar", store.transform).transform;
        store.ButtonBuyGun = Button("Buy", buyBar, store.OnBuyGun).gameObject;
        Make("Gems", store.ButtonBuyGun.transform);
        Make("Coins", store.ButtonBuyGun.transform);
        store.ButtonquipGun = Button("Equip", buyBar, store.setEquiped).gameObject;
        store.LevelNeededGO = Make("LevelNeeded", store.transform);
        Add<TextMesh>("LvlNumber", store.LevelNeededGO.transform);
        store.IAPScreen = iap.IAPScreen;
        store.GunNames = new Text[4];
        store.Guns = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The number is copied into gun on each pass, so each listener keeps its own 1 to 4. A
            // lambda over i would see the loop variable's final value.
            int gun = i + 1;
            store.GunNames[i] = Label("GunName" + gun, store.transform, "");
            store.Guns[i] = Make("GunModel" + gun, store.transform);
            store.Guns[i].SetActive(false);
            Button("Gun" + gun, store.transform, () => store.onSniperButton(gun));
        }
        Fill(store);
        // These texts exist only once Fill(store) has created them, so these lines must follow it.
        store.txtPlayerCoins.text = "0";
        store.txtPlayerCash.text = "0";
        // The Store button runs two listeners in the order they were added: OnMachineGun first,
        // then updateCashCoin.
        Button("Store", canvas, store.OnMachineGun).onClick.AddListener(store.updateCashCoin);
        Button("Select", store.transform, store.OnSelectGun);
        Button("Back", store.transform, menu.OnBackButtonPressed);
        GunBuyStoreTutorial tutorial = Add<GunBuyStoreTutorial>("StoreTutorial", canvas);
        // Set before Fill, so Fill keeps the store's buy button here rather than making a new
        // object.
        tutorial.BuyButton = store.ButtonBuyGun;
        Fill(tutorial);
        // The step objects come from Fill, hidden, and are named after their fields. Each gets a
        // label showing that name, such as "ConfirmBuy".
        foreach (Transform step in new[] { tutorial.Welcome, tutorial.SelectGun, tutorial.ClickBuy, tutorial.EquipGun, tutorial.ConfirmBuy, tutorial.PlayPanel }) Label("Tutorial", step, step.name);
        Button("Confirm", tutorial.ConfirmBuy, store.GunBuyTutorialComplete);
        Fill(Add<Sniper3DMenuTutorialManager>("MenuTutorial", canvas));

        LevelUpScript levelUp = Add<LevelUpScript>("LevelUp", canvas);
        menu.LevelUpScreen = Make("LevelUpScreen", canvas);
        Label("Title", menu.LevelUpScreen.transform, "LEVEL UP");
        levelUp._LevelNo = Label("LevelNo", menu.LevelUpScreen.transform, "");
        // The level-up screen is built by hand, so it starts hidden before Fill runs on levelUp.
        menu.LevelUpScreen.SetActive(false);
        Fill(levelUp);
        LevelManager levelManager = Add<LevelManager>("Ranks", canvas);
        // The three rank buttons carry levels 1 to 3.
        levelManager.levels = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject rank = Make("Rank" + i, levelManager.transform, typeof(Button), typeof(LevelButtonController));
            rank.GetComponent<LevelButtonController>().level = i;
            return rank;
        }).ToArray();
        Open();
    }

    public static void Loading()
    {
        Make("Loading", null, typeof(UGUI_SwitchScreenScript));
        Open();
    }

    /// <summary>
    /// Builds three player troops and two enemy troops, the HUD, the cameras, the pause panel and
    /// the result screens. Open then wakes them together.
    /// </summary>
    public static void Gameplay()
    {
        TroopsData data = Add<TroopsData>("TroopsData", null);
        data.TroopsDetail = new[] { Detail(20, 100, 80, 1), Detail(30, 150, 85, 1.5f) };
        data.TroopsDetailTanks = new[] { Detail(80, 600, 70, 3) };
        Transform canvas = Make("Canvas", null).transform;
        Transform prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        GameObject bullet = Make("Bullet", prefabs, typeof(ConstantForce), typeof(Rigidbody), typeof(Bullet), typeof(Collider));
        // The bullet template lives under the inactive holder and is the pool's only prefab.
        Add<PoolingSystem>("Pool", null).Prefabs = new[] { bullet };

        GameplayUIController ui = Add<GameplayUIController>("GameplayUI", canvas);
        ui.PlayerRemainingCount = Label("PlayerTroops", ui.transform, "");
        ui.EnemyRemainingCount = Label("EnemyTroops", ui.transform, "");
        PlayerTroopsController troops = Add<PlayerTroopsController>("Troops", null);
        troops.Players = new List<GameObject>();
        troops.Enemies = new List<GameObject>();
        // The first player soldier fires bullets, and the second, with troop id 2, throws grenades
        // from its own template.
        Troop("Player", 1).AddComponent<BulletController>().BulletPrefab = new[] { bullet.GetComponent<ConstantForce>() };
        Troop("Player", 2).AddComponent<GrenadeController>().Grenades = new[] { Make("Grenade", prefabs, typeof(Rigidbody), typeof(Grenade)) };
        // The tank gets no soldier parts from Troop. It fires rockets through a RocketController
        // on a child cannon.
        TankModel tank = Troop("Player", 1, GameConstants.TroopType.Tank).AddComponent<TankModel>();
        tank.cannon = Make("Cannon", tank.transform, typeof(RocketController));
        tank.FireController = tank.cannon.GetComponent<RocketController>();
        tank.FireController.Rocket = new[] { Make("Rocket", prefabs, typeof(Rigidbody), typeof(Rocket), typeof(Collider)) };
        for (int i = 0; i < 2; i++) Troop("Enemy", 1).AddComponent<BulletController>().BulletPrefab = new[] { bullet.GetComponent<ConstantForce>() };

        Copter3DHUDHandler hud = Add<Copter3DHUDHandler>("HUD", canvas);
        hud.tag = "Hud";
        // A bullet clip holds 60 rounds, 0.1 s apart, and takes 2 s to reload; a rocket clip holds
        // 4, 1 s apart, with a 3 s reload.
        hud.bulletCannon = new Copter3DHUDHandler.ReloadAbleCannonAttributes { rateOfFire = 0.1f, reloadTime = 2f, clipSize = 60 };
        hud.rocketCannon = new Copter3DHUDHandler.ReloadAbleCannonAttributes { rateOfFire = 1f, reloadTime = 3f, clipSize = 4 };
        hud.speed = 10f;
        hud.bulletBase = Add<Image>("BulletBar", hud.transform).transform;
        hud.rocketBase = Add<Image>("RocketBar", hud.transform).transform;
        hud.radar = Add<Radar>("Radar", hud.transform);
        hud.radar.gameObject.SetActive(false);
        // Begin first recalibrates the HUD, then has the troops find their targets.
        hud.TapToPlay = Button("Begin", hud.transform, () => { hud.recalibrate(); troops.FindTargets(); }).gameObject;
        Button("Zoom", hud.transform, hud.zoom);
        Button("Fire", hud.transform, hud.FireBulletsStart);
        Button("Rocket", hud.transform, () => { hud.FireRocketsStart(); hud.OnRocketFire(); });
        Button("Forward", hud.transform, hud.OnForwardDown);
        Button("Backward", hud.transform, hud.OnBackwardDown);
        // A single button that stops both weapons and both moves, standing for lifting the finger
        // off any held button.
        Button("Release", hud.transform, () => { hud.FireBulletsStop(); hud.FireRocketsStop(); hud.OnButtonUp(); });

        GameObject holder = Make("CameraHolder", null, typeof(CameraMovement), typeof(TouchCamera2));
        holder.tag = "CameraHolder";
        CameraEffects effects = Add<CameraEffects>("Main Camera", holder.transform);
        effects.tag = "MainCamera";
        effects.myCamera = effects.gameObject;
        effects.gameObject.AddComponent<Camera>();
        effects.zoomSound = effects.gameObject.AddComponent<AudioSource>();
        GameObject helicopter = Make("Helicopter", holder.transform);
        Make("Rotor", helicopter.transform, typeof(RotorRotation));
        Make("SearchLight", helicopter.transform, typeof(FlashLight));
        CameraIntroAnimationController intro = Add<CameraIntroAnimationController>("IntroCamera", Make("CameraRig", null).transform);
        intro.gameObject.AddComponent<CameraFade>();
        intro.textmesh = intro.gameObject.AddComponent<TextMesh>();
        intro.startingPosition = new Vector3(0, 120, -300);
        Make("tk2dCamera", intro.transform).SetActive(false);

        PausePanelScript pausePanel = Add<PausePanelScript>("PausePanel", canvas);
        Label("Title", pausePanel.transform, "PAUSED");
        Make("BGWait", pausePanel.transform).SetActive(false);
        Button("Resume", pausePanel.transform, pausePanel.onResumePressed);
        Button("MainMenu", pausePanel.transform, pausePanel.onMainMenuPressed);
        pausePanel.gameObject.SetActive(false);
        PauseScript pause = Add<PauseScript>("PauseButton", canvas);
        // PausePanel is a non-public instance field, so it is set by reflection. If the field were
        // renamed, GetField would return null and this line would throw.
        typeof(PauseScript).GetField("PausePanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pause, pausePanel.gameObject);
        Button("Pause", canvas, pause.onPauseClicked);
        // Both result screens lead back to the menu through the pause panel's handler.
        ui.WinPanel = ResultScreen("WinScreen", canvas, "MISSION ACCOMPLISHED", pausePanel);
        ui.FailPanel = ResultScreen("FailScreen", canvas, "MISSION FAILED", pausePanel);

        FlagManager flags = Add<FlagManager>("Flags", null);
        flags.PlayerFlag = Make("PlayerFlag", flags.transform);
        flags.EnemyFlag = Make("EnemyFlag", flags.transform);
        // The flag textures are blank and named Flag0 to Flag16.
        flags.Flags = Enumerable.Range(0, 17).Select(i => new Texture { name = "Flag" + i }).ToArray();
        flags.FlagMaterial = new Material();
        flags.EnemyFlagMaterial = new Material();
        Open();
    }

    /// <summary>
    /// A device's tap: on the mission window or the button showing this label, once it is shown.
    /// </summary>
    public static bool Press(string label)
    {
        // Both the label and every candidate pass through Key, so "Mission 6" matches the title
        // "MISSION 6".
        string key = Key(label);
        // Mission windows are tried before buttons, by their title text, since their own names are
        // all "Mission".
        Sniper3DLevelWindow mission = UnityEngine.Object.FindObjectsOfType<Sniper3DLevelWindow>().FirstOrDefault(w => Key(w.LevelTitle.text) == key);
        if (mission)
        {
            // A locked mission or button is found but not clicked, and still returns true, so the
            // caller prints no "No button" line.
            if (mission._LevelButton.interactable) mission.OnLevelWindowClicked();
            return true;
        }
        // A button also matches through a Text that is its direct sibling under the same parent,
        // so the episode panel's Button answers to its Title text. Where several objects match,
        // the first in FindObjectsOfType's order is used.
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => Key(b.name) == key
            || b.transform.parent != null && b.transform.parent.GetComponentsInChildren<Text>().Any(t => t.transform.parent == b.transform.parent && Key(t.text) == key));
        if (!button) return false;
        if (button.interactable) button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// What the screen's texts show, one "name: text" a line; a locked button's texts say so.
    /// </summary>
    public static IEnumerable<string> Texts()
    {
        // Yields one line for each Text or TextMesh with non-empty text. A line gets " (locked)"
        // when its parent's Button is not interactable, as in "Title: MISSION 6 (locked)".
        foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            string text = c is Text t ? t.text : c is TextMesh m ? m.text : "";
            Button button = c.transform.parent == null ? null : c.transform.parent.GetComponent<Button>();
            if (text != "") yield return c.name + ": " + text + (button != null && !button.interactable ? " (locked)" : "");
        }
    }

    /// <summary>
    /// Drops spaces and upper-cases, so "Hawk Eye" becomes "HAWKEYE".
    /// </summary>
    static string Key(string label) { return label.Replace(" ", "").ToUpperInvariant(); }

    static GunData Gun(int id, string name, int currency, int price, bool unlocked)
    {
        // Damage is 50 per id, so Hawk Eye, id 4, gets 200; the other stats are the same for all
        // four guns.
        return new GunData { id = id, name = name, currency = currency, price = price, isUnlocked = unlocked, GunDamage = 50 * id, GunStability = 20, GunClipSize = 5, GunZoom = 6, GunRateOfFire = 1 };
    }

    static Sniper3DLevelInfo Episode(string name, int unlockLevel)
    {
        // For City, unlockLevel is 5, which gives missions 6 to 10; mission 7 costs 700 cash and
        // needs 70 XP.
        return new Sniper3DLevelInfo
        {
            EpisodeName = name,
            LevelToUnlockEpisode = unlockLevel,
            _LevelData = Enumerable.Range(unlockLevel + 1, 5).Select(n => new Sniper3DLevelData
            {
                Title = "MISSION " + n, Message1 = "Take out target " + n, Objective = "Eliminate the target",
                Target = "Target " + n, Intel = "Intel " + n, WinCaseMessage = "Target down", FailCaseMessage = "Target escaped",
                CashCost = 100 * n, EnergyCost = 1, RecommendedGunId = 1, MinimumXP = 10 * n,
            }).ToArray(),
        };
    }

    static TroopsData.TroopDetail Detail(float attack, float health, float accoracy, float fireRate)
    {
        return new TroopsData.TroopDetail { attack = attack, health = health, accoracy = accoracy, fire_rate = fireRate };
    }

    static GameObject Troop(string side, int troopId, GameConstants.TroopType type = GameConstants.TroopType.Soldier)
    {
        // The object is named side plus type, such as "PlayerSoldier" or "EnemyTank", and is
        // tagged with the side alone.
        GameObject troop = Make(side + type, null, typeof(TroopController), typeof(TroopAIController), typeof(Collider));
        troop.tag = side;
        // Each troop gets a random x from -50 to 50. Players sit at z -100 and enemies at z 100,
        // so the sides start 200 units apart.
        troop.transform.position = new Vector3(UnityEngine.Random.Range(-50f, 50f), 0, side == "Player" ? -100 : 100);
        TroopController controller = troop.GetComponent<TroopController>();
        controller.TargetPoint = Make("TargetPoint", troop.transform).transform;
        controller.info = new TroopInfo { TroopId = troopId, Type = type, IsPlayer = side == "Player" };
        // Only soldiers get a SoldierController and an Animation with a blank clip named "Danse".
        if (type == GameConstants.TroopType.Soldier)
        {
            troop.AddComponent<SoldierController>();
            troop.AddComponent<Animation>().AddClip(new AnimationClip(), "Danse");
        }
        return troop;
    }

    /// <summary>
    /// The win or the fail screen, with its way back to the menu through the pause panel's handler.
    /// </summary>
    static UIAppearanceScript ResultScreen(string name, Transform parent, string result, PausePanelScript pausePanel)
    {
        UIAppearanceScript screen = Add<UIAppearanceScript>(name, parent);
        Label("Result", screen.transform, result);
        screen.HomeButton = Button("Home", screen.transform, pausePanel.onMainMenuPressed).gameObject;
        Button("Continue", screen.transform, pausePanel.onMainMenuPressed);
        // Fill runs after HomeButton is set, so that button is kept. The screen stays hidden until
        // GameplayUIController.SetResult shows it.
        Fill(screen);
        screen.gameObject.SetActive(false);
        return screen;
    }

    static IAPScreenManager.InappProduct Price(string productId, Transform panel)
    {
        return new IAPScreenManager.InappProduct { productId = productId, priceText = Add<TextMesh>(productId, panel).gameObject };
    }

    static AnimateTweenUsingPositionArray Slider(GameObject go, bool startOffScreen)
    {
        AnimateTweenUsingPositionArray slider = go.AddComponent<AnimateTweenUsingPositionArray>();
        slider.Positions = new[] { Vector3.zero, new Vector3(0, -2000, 0) };
        // Index 1 starts the object 2000 units below its on-screen place, and index 0 starts it on
        // screen.
        go.transform.localPosition = slider.Positions[startOffScreen ? 1 : 0];
        return slider;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button Button(string name, Transform parent, UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        // Every button made here also gets an Image.
        button.gameObject.AddComponent<Image>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Gives each empty inspector reference of these kinds an object of its own, named after the
    /// field: sounds, texts, images and sliding panels shown, other objects hidden until used.
    /// </summary>
    static void Fill(MonoBehaviour script)
    {
        // Only public instance fields are visited, and types are matched exactly. Fields of other
        // types, such as TextMesh or Button, stay null.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.GetValue(script) != null) continue;
            // Sliding panels made here start on screen.
            if (field.FieldType == typeof(AnimateTweenUsingPositionArray)) field.SetValue(script, Slider(Make(field.Name, script.transform), false));
            else if (new[] { typeof(AudioSource), typeof(Text), typeof(Image) }.Contains(field.FieldType)) field.SetValue(script, Make(field.Name, script.transform, field.FieldType).GetComponent(field.FieldType));
            else if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform))
            {
                GameObject hidden = Make(field.Name, script.transform);
                hidden.SetActive(false);
                field.SetValue(script, field.FieldType == typeof(GameObject) ? hidden : (object)hidden.transform);
            }
        }
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    /// <summary>
    /// A scene object; top-level ones wait inactive until Open, so every inspector value is set
    /// before the first Awake, as when Unity loads a scene.
    /// </summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        // Transform types, such as RectTransform, go to the constructor. The other components are
        // added only after the object is parented or deactivated.
        GameObject go = new GameObject(name, components.Where(typeof(Transform).IsAssignableFrom).ToArray());
        if (parent == null)
        {
            // A root is deactivated before any component is added, so no Awake runs before the
            // builder has set the inspector values.
            go.SetActive(false);
            roots.Add(go);
        }
        else
        {
            // Each child sits at its parent's origin with no rotation and unit scale. Slider may
            // move it afterwards.
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }
        foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) go.AddComponent(type);
        return go;
    }

    static void Open()
    {
        foreach (GameObject root in roots) root.SetActive(true);
        // Clearing the list keeps this scene's roots out of the next scene's Open.
        roots.Clear();
    }
}
