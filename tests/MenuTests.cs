using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests
{
    /// <summary>
    /// Sets the coin balance before the menu scene opens, so the store reads it during Start.
    /// Returns the store component of the freshly loaded scene.
    /// </summary>
    static NewStoreScript OpenStore(int coins = 0)
    {
        Host.Fresh();
        UGUI_Constants.setPlayerCoins(coins);
        Host.Open("UIMain");
        return Host.Find<NewStoreScript>();
    }

    /// <summary>
    /// Saves mission progress and marks the gameplay tutorial as done before the menu loads. Then
    /// it presses the button on the chosen episode panel, whose number is 1-based, and returns the
    /// mission windows that press generated.
    /// </summary>
    static Sniper3DLevelWindow[] OpenEpisode(int progress, int episode)
    {
        Host.Fresh();
        PlayerPrefs.SetInt("AA3D-LEVEL", progress);
        PlayerPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
        Host.Open("UIMain");
        Object.FindObjectsOfType<EpisodePanelData>()[episode - 1].GetComponentInChildren<Button>().onClick.Invoke();
        return Object.FindObjectsOfType<Sniper3DLevelWindow>();
    }

    /// <summary>
    /// Progress 5 leaves episode 2 locked and progress 6 unlocks it, so the cutoff is the first
    /// mission of episode 2, mission 6. The panels are expected in episode order.
    /// </summary>
    [Theory]
    [InlineData(5, false)]
    [InlineData(6, true)]
    public void EpisodeListMakesAPanelPerEpisodeAndUnlocksThoseBelowTheProgress(int progress, bool secondOpen)
    {
        Host.Fresh();
        PlayerPrefs.SetInt("AA3D-LEVEL", progress);
        Host.Open("UIMain");
        EpisodePanelData[] panels = Object.FindObjectsOfType<EpisodePanelData>();
        Assert.Equal(new[] { "EPISODE 1", "EPISODE 2" }, panels.Select(p => p.Title.text));
        Assert.Equal(640, Host.Named("Content").GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(panels[0].ActivePanel.activeSelf);
        Assert.Equal(secondOpen, panels[1].ActivePanel.activeSelf);
        Assert.Equal(!secondOpen, panels[1].InActivePanel.activeSelf);
        // Opening episode 2 should list its missions starting at mission 6, whatever the unlocked
        // state.
        panels[1].GetComponentInChildren<Button>().onClick.Invoke();
        Assert.Equal("MISSION 6", Object.FindObjectsOfType<Sniper3DLevelWindow>()[0].LevelTitle.text);
    }

    [Fact]
    public void MissionListLocksMissionsPastTheProgressAndSelectsTheLatest()
    {
        // Progress 7 in episode 2 lists missions 6 to 10. Only 6 and 7 are playable, and mission
        // 7, the latest reached, is the one selected.
        Sniper3DLevelWindow[] windows = OpenEpisode(7, 2);
        Assert.Equal(new[] { "MISSION 6", "MISSION 7", "MISSION 8", "MISSION 9", "MISSION 10" }, windows.Select(w => w.LevelTitle.text));
        Assert.Equal(new[] { "700", "1", "Take out target 7" }, new[] { windows[1].CashReward.text, windows[1].EnergyRequired.text, windows[1].LevelMessage.text });
        Assert.Equal(new[] { true, true, false, false, false }, windows.Select(w => w._LevelButton.interactable));
        Assert.Equal(new[] { false, true, false, false, false }, windows.Select(w => w.IsSelected));
        Sniper3DLevelManager levels = Host.Find<Sniper3DLevelManager>();
        Assert.Equal(0, levels.ContentWindow.localPosition.x);

        // Building episode 1 and then episode 2's index again must replace the five windows rather
        // than add to them. It also moves the content window to x = -800. Missions 1 to 5 are all
        // below progress 7, so every button is interactable.
        levels.GenerateLevelsPanelForEpisode(0);
        levels.GenerateLevelsPanelForEpisode(1);
        windows = Object.FindObjectsOfType<Sniper3DLevelWindow>();
        Assert.Equal(5, windows.Length);
        Assert.All(windows, w => Assert.True(w._LevelButton.interactable));
        Assert.Equal("MISSION 1", windows[0].LevelTitle.text);
        Assert.Equal(-800, levels.ContentWindow.localPosition.x);
    }

    [Fact]
    public void PickingAMissionSelectsItAndCopiesItsBriefing()
    {
        Sniper3DLevelWindow[] windows = OpenEpisode(7, 2);
        // Clicking the first window, mission 6, should play the button sound and copy its number,
        // title, briefing, target and reward into the static selection used by the play button.
        windows[0].OnLevelWindowClicked();
        Assert.True(Host.Named("ButtonPress").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(6, UGUI_Constants.Selected_Level);
        Assert.Equal("Level", UGUI_Constants.LevelType);
        Assert.Equal(new[] { "MISSION 6", "Take out target 6", "Target 6" }, new[] { UGUI_Constants.MissionTitle, UGUI_Constants.Level_Message, UGUI_Constants.Target });
        Assert.Equal(600, UGUI_Constants.CashReward);
        Assert.Equal(new[] { true, false }, windows.Take(2).Select(w => w.IsSelected));
    }

    [Fact]
    public void PlayingAMissionGoesThroughTheLoadingSceneToItsLevel()
    {
        Host.Fresh();
        // With PlayerLevel 2 the first two level buttons are interactable and the third is not.
        CommonMethods.SetPlayerDate(new PlayerGameData { PlayerLevel = 2 });
        Host.Open("UIMain");
        Assert.Equal(new[] { true, true, false }, Host.Find<LevelManager>().levels.Select(l => l.GetComponent<Button>().interactable));
        UGUI_Constants.Selected_Level = 3;
        // The first attempt is made with no fuel filled, so after a frame the menu scene is still
        // loaded.
        Host.Find<LevelPlayScript>().OnLevelPlay();
        EngineHost.Frame();
        Assert.Equal("UIMain", Application.loadedLevelName);
        FuelManager.FillFuel();
        // After filling, one play spends one unit of fuel, 10 to 9. It records level 3 as current
        // and targets the "Level2" scene. The switch goes through "LoadingScene" one frame before
        // the target loads.
        Host.Find<LevelPlayScript>().OnLevelPlay();
        Assert.Equal(9f, FuelManager.FuelValue, 3);
        Assert.Equal("Level2", UGUI_SwitchScreenScript.Target);
        Assert.Equal(3, Constant.CURRENT_LVL);
        EngineHost.Frame();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        EngineHost.Frame();
        Assert.Equal("Level2", Application.loadedLevelName);
        Assert.NotNull(Host.Find<Copter3DHUDHandler>());
    }

    [Fact]
    public void GunStoreShowsTheGunItsPriceStatsAndState()
    {
        // Cash is set after the scene opens. The labels only show 40 and 100 after the Store
        // button is pressed and 1.5 seconds have run.
        NewStoreScript store = OpenStore(40);
        UGUI_Constants.setPlayerCash(100);
        Scenes.Press("Store");
        EngineHost.Run(1.5f);
        Assert.Equal(new[] { "40", "100" }, new[] { store.txtPlayerCoins.text, store.txtPlayerCash.text });
        Assert.Equal("300", store.GunPrice.text);
        // The default gun is locked and affordable by level, so only the buy button shows, with
        // its "Gems" icon. Of the four gun models only the second is visible. Its damage and clip
        // bars read 1/350 and 1/8.
        Assert.True(store.ButtonBuyGun.activeSelf && !store.ButtonquipGun.activeSelf && !store.LevelNeededGO.activeSelf);
        Assert.True(store.ButtonBuyGun.transform.FindChild("Gems").gameObject.activeSelf);
        Assert.Equal(new[] { false, true, false, false }, store.Guns.Select(g => g.activeSelf));
        Assert.Equal(1f / 350, store.DamageBar.fillAmount, 5);
        Assert.Equal(1f / 8, store.ClipSizeBar.fillAmount, 5);

        // The machine gun at index 1 costs "0" and is already equipped, so the equip button stays
        // hidden.
        store.OnMachineGun(1);
        EngineHost.Run(1f);
        Assert.Equal("0", store.GunPrice.text);
        Assert.True(store.EquippedTag.activeSelf && !store.ButtonquipGun.activeSelf);
        store.onSniperButton(3);
        // Sniper 3 shows the "Coins" icon on the buy button instead of "Gems".
        Assert.True(store.ButtonBuyGun.transform.FindChild("Coins").gameObject.activeSelf);
        EngineHost.Run(1f);
        store.DisableGun();
        Assert.All(store.Guns, g => Assert.False(g.activeSelf));

        // With progress 0, gun 2 needs a higher level. The level-needed panel shows and names
        // level "1".
        Host.Fresh();
        PlayerPrefs.SetInt("AA3D-LEVEL", 0);
        Host.Open("UIMain");
        Host.Find<NewStoreScript>().onSniperButton(2);
        Assert.True(Host.Find<NewStoreScript>().LevelNeededGO.activeSelf);
        Assert.Equal("1", Host.Named("LvlNumber").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void BuyingAGunPaysAndUnlocksItOrOffersTheShortfall()
    {
        // Start with 500 coins. Gun 2 costs 300, so buying it leaves 500 - 300 = 200. It unlocks
        // gun index 1, one below the button number, shows the equip button, plays the buy sound
        // and appends ":Buy:Success" to the event flow string.
        NewStoreScript store = OpenStore(500);
        store.onSniperButton(2);
        store.OnBuyGun();
        Assert.Equal(200, ServerPreference.GetGold());
        Assert.True(UGUI_Constants.getIsGunUnLocked(1) && store.ButtonquipGun.activeSelf && store.gunBuySound.isPlaying);
        Assert.Equal(":Buy:Success", UGUI_Constants.EventFlowString);
        EngineHost.Run(1.5f);
        // The coin label catches up only after time has run.
        Assert.Equal("200", store.txtPlayerCoins.text);

        // Gun 4 costs more than the 200 coins left. Buying it opens the coin screen, slid to the
        // origin after a second, and appends ":Buy:AddGold". Gun index 3 stays locked.
        store.onSniperButton(4);
        store.OnBuyGun();
        Assert.True(MainMenuManager.Instance.isIAPView);
        EngineHost.Run(1f);
        Assert.Equal(Vector3.zero, store.IAPScreen.transform.localPosition);
        Assert.Equal(":Buy:Success:Buy:AddGold", UGUI_Constants.EventFlowString);
        Assert.False(UGUI_Constants.getIsGunUnLocked(3));

        // Gun 3 is priced in cash. With only 100 cash the purchase offers the cash screen:
        // CashSelected is set and ":AddCash" follows the last ":Buy". The 100 cash is not spent.
        UGUI_Constants.setPlayerCash(100);
        store.onSniperButton(3);
        store.OnBuyGun();
        EngineHost.Run(1f);
        Assert.True(UGUI_Constants.CashSelected);
        Assert.Contains(":AddCash", UGUI_Constants.EventFlowString.Split(":Buy").Last());
        Assert.Equal(100, ServerPreference.GetCash());
    }

    [Fact]
    public void EquippingAndSelectingTakeOnlyUnlockedGuns()
    {
        NewStoreScript store = OpenStore(40);
        // Gun 2 is marked purchased directly in saved data, so choosing it offers equip instead of
        // buy. Equipping stores index 1, one below the button number.
        ServerPreference.SetIsWeaponPurchased(2, true);
        store.onSniperButton(2);
        Assert.True(store.ButtonquipGun.activeSelf);
        store.setEquiped();
        Assert.Equal(1, UGUI_PreferenceManager.getEquipedPlane());
        Assert.True(store.EquippedTag.activeSelf);
        store.OnSelectGun();
        Assert.Equal(2, UGUI_PreferenceManager.getSelectedGun());
        // Gun 3 is not unlocked, so selecting it keeps gun 2 selected. After a second the store
        // has slid away to y = -2000.
        store.onSniperButton(3);
        store.OnSelectGun();
        Assert.Equal(2, UGUI_PreferenceManager.getSelectedGun());
        EngineHost.Run(1f);
        Assert.Equal(-2000, store.transform.localPosition.y);

        // Opening the in-app panel with false chooses the cash side. The flow string holds only
        // ":AddCash" because Fresh cleared it.
        store.ShowInAppPanel(false);
        EngineHost.Run(1f);
        Assert.True(UGUI_Constants.CashSelected && MainMenuManager.Instance.isIAPView);
        Assert.Equal(":AddCash", UGUI_Constants.EventFlowString);
        // A negative cash balance is expected to show as "0" after the refresh runs.
        UGUI_Constants.setPlayerCash(-5);
        store.updateCashCoin();
        EngineHost.Run(1.5f);
        Assert.Equal(new[] { "40", "0" }, new[] { store.txtPlayerCoins.text, store.txtPlayerCash.text });
    }

    [Fact]
    public void StoreTutorialStepsFollowTheStoreUntilItIsDone()
    {
        Host.Fresh();
        // Level 3 and returning from gameplay make the store tutorial start on its welcome step.
        // The store is already showing the 300 price for gun 2.
        PreferenceManager.SetLevel(3);
        UGUI_Constants.isComingFromGameplay = true;
        Host.Open("UIMain");
        NewStoreScript store = Host.Find<NewStoreScript>();
        GunBuyStoreTutorial tutorial = Host.Find<GunBuyStoreTutorial>();
        Assert.True(tutorial.Welcome.gameObject.activeSelf);
        Assert.Equal("300", store.GunPrice.text);
        // After half a second the welcome gives way to the select-gun step with the hand
        // animation. The buy button's parent stays hidden until the right gun is chosen.
        EngineHost.Run(0.5f);
        Assert.True(tutorial.SelectGun.gameObject.activeSelf && tutorial.HandAnimation.activeSelf && !tutorial.Welcome.gameObject.activeSelf);
        Assert.False(tutorial.BuyButton.transform.parent.gameObject.activeSelf);
        // Choosing gun 1 does not advance the tutorial. Gun 2 shows the click-buy step and the buy
        // button.
        store.onSniperButton(1);
        Assert.False(tutorial.ClickBuy.gameObject.activeSelf);
        store.onSniperButton(2);
        Assert.True(tutorial.ClickBuy.gameObject.activeSelf && tutorial.BuyButton.transform.parent.gameObject.activeSelf);
        // Each store action moves to the next step: buy leads to equip, and select leads to
        // confirm. Pressing Confirm shows the play panel, hides the episode 1 shop button and
        // saves the tutorial as done.
        store.OnBuyGun();
        Assert.True(tutorial.EquipGun.gameObject.activeSelf && !tutorial.ClickBuy.gameObject.activeSelf);
        store.OnSelectGun();
        Assert.True(tutorial.ConfirmBuy.gameObject.activeSelf);
        Scenes.Press("Confirm");
        Assert.True(tutorial.PlayPanel.gameObject.activeSelf && !tutorial.ShopButtonEp1.activeSelf);
        Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun());
        // Once the flag is saved, reopening the menu must not start the welcome step again.
        Host.Open("UIMain");
        Assert.False(Host.Find<GunBuyStoreTutorial>().Welcome.gameObject.activeSelf);
    }

    [Fact]
    public void InAppScreenSlidesItsPanelsInAndOut()
    {
        Host.Fresh();
        Host.Open("UIMain");
        IAPScreenManager iap = Host.Find<IAPScreenManager>();
        // Direct coins opens the IAP screen with the coin panel at y = 0 and the cash panel parked
        // at y = -2000. It records ":AddGold".
        iap.onDirectCoins();
        EngineHost.Run(1f);
        Assert.True(MainMenuManager.Instance.isIAPView);
        Assert.Equal(new[] { 0f, 0f, -2000f }, new[] { iap.IAPScreen, iap.CoinsPanel, iap.CashPanel }.Select(p => p.transform.localPosition.y));
        Assert.Equal(":AddGold", UGUI_Constants.EventFlowString);
        // Back slides the whole IAP screen to y = -2000 and clears the IAP view flag.
        iap.onBACK();
        EngineHost.Run(1f);
        Assert.False(MainMenuManager.Instance.isIAPView);
        Assert.Equal(-2000, iap.IAPScreen.transform.localPosition.y);
        iap.onDirectCash();
        Assert.Equal(":AddGold:AddCash", UGUI_Constants.EventFlowString);
        // The labels named by store item ids are expected to show these prices.
        Assert.Equal(new[] { "$0.99", "$39.99" }, new[] { "ahsgems1", "ahsgold8" }.Select(id => Host.Named(id).GetComponent<TextMesh>().text));
    }

    [Fact]
    public void InAppPurchasesCreditOnlyWhatTheStoreReportsPaid()
    {
        Host.Fresh();
        Host.Open("UIMain");
        IAPScreenManager iap = Host.Find<IAPScreenManager>();
        int completed = 0, canceled = 0, cashBought = 0;
        Action onCompleted = () => completed++, onCanceled = () => canceled++;
        Action<int> onCash = amount => cashBought += amount;
        // These are static events, so the handlers must be removed in the finally block. Otherwise
        // they would keep counting in later tests.
        UGUI_InAppHandler.InAppCompleted += onCompleted;
        UGUI_InAppHandler.InAppCanceled += onCanceled;
        UGUI_InAppHandler.CashPurchased += onCash;
        try
        {
            // Nothing is marked paid yet, so after one frame the gold offer reports a cancel and
            // credits no gold.
            iap.GoldOfferSelected(2);
            EngineHost.Frame();
            Assert.Equal(new[] { 0, 1, 0 }, new[] { completed, canceled, ServerPreference.GetGold() });
            // Once the items are marked paid, results still arrive only on the next frame, so gold
            // stays 0 right after the calls. After the frame there are two completions and no new
            // cancel, 80 gold and 5520 cash. The CashPurchased event carries the same 5520.
            AppStore.MarkPaid("ahsgems3");
            AppStore.MarkPaid("ahsgold2");
            iap.GoldOfferSelected(2);
            iap.CashOfferSelected(1);
            Assert.Equal(0, ServerPreference.GetGold());
            EngineHost.Frame();
            Assert.Equal(new[] { 2, 1, 80, 5520, 5520 }, new[] { completed, canceled, ServerPreference.GetGold(), ServerPreference.GetCash(), cashBought });

            // A paid ad-removal purchase sets both the runtime flag and the saved preference.
            AppStore.MarkPaid(UGUI_InAppHandler.InAppID_AdRemoval);
            UGUI_InAppHandler.Purchase_AdRemoval();
            EngineHost.Frame();
            Assert.True(UGUI_InAppHandler.areAdsDisabled && PlayerPreferenceManager.GetHasRemovedAds());
            // Both flags are cleared and the item is marked owned instead of paid, so only
            // RestorePurchases can set them again.
            UGUI_InAppHandler.areAdsDisabled = false;
            PlayerPreferenceManager.SetHasRemovedAds(false);
            AppStore.MarkOwned(UGUI_InAppHandler.InAppID_AdRemoval);
            UGUI_InAppHandler.RestorePurchases();
            EngineHost.Frame();
            Assert.True(UGUI_InAppHandler.areAdsDisabled && PlayerPreferenceManager.GetHasRemovedAds());
        }
        finally
        {
            UGUI_InAppHandler.InAppCompleted -= onCompleted;
            UGUI_InAppHandler.InAppCanceled -= onCanceled;
            UGUI_InAppHandler.CashPurchased -= onCash;
        }
    }

    [Fact]
    public void TopBarShowsBalancesLevelAndXPAndUsesFuel()
    {
        Host.Fresh();
        // 120 coins, 30 cash and 25 XP at rank 1 show as these labels, with 25 XP filling the
        // level bar to 0.25.
        UGUI_Constants.setPlayerCoins(120);
        UGUI_Constants.setPlayerCash(30);
        PreferenceManager.SetCurrentXP(25);
        Host.Open("UIMain");
        TopBarScript top = TopBarScript.Instance;
        Assert.Equal(new[] { "120", "30", "1" }, new[] { top._PlayerCoins.text, top._PlayerCash.text, top._LevelupValue.text });
        Assert.Equal(0.25f, top._LevelupBar.fillAmount, 5);
        // Using one energy from a full tank leaves the bar at 9/10 = 0.9 and plays the energy
        // sound.
        FuelManager.FillFuel();
        top.ReduceEnergyInTopBar();
        Assert.Equal(0.9f, top._EnergyBar.fillAmount, 5);
        Assert.True(top.energyConsumedSound.isPlaying);
    }

    [Fact]
    public void LevelUpComesOnlyPastTheMaximumXPAndDoublesIt()
    {
        Host.Fresh();
        // 100 current XP does not show the level-up screen on load; only exceeding the maximum
        // does.
        CommonMethods.SetPlayerDate(new PlayerGameData { RankLevelCurrentXP = 100 });
        Host.Open("UIMain");
        Assert.False(MainMenuManager.Instance.LevelUpScreen.activeSelf);
        // 150 XP passes the maximum. The check doubles the maximum to 200, raises the rank to 2
        // and shows rank 2 on both the level-up screen and the top bar.
        GameConstants.PLAYER_DATA.RankLevelCurrentXP = 150;
        Host.Find<LevelUpScript>().CheckLevelUp();
        Assert.Equal(new[] { 200, 2 }, new[] { GameConstants.PLAYER_DATA.RankLevelMaxXP, GameConstants.PLAYER_DATA.RankLevel });
        Assert.True(MainMenuManager.Instance.LevelUpScreen.activeSelf);
        Assert.Equal(new[] { "2", "2" }, new[] { Host.Text("LevelNo"), TopBarScript.Instance._LevelupValue.text });
        // On reload the level-up screen stays hidden and the saved rank, XP and maximum are kept.
        Host.Open("UIMain");
        Assert.False(MainMenuManager.Instance.LevelUpScreen.activeSelf);
        Assert.Equal(new[] { 2, 150, 200 }, new[] { GameConstants.PLAYER_DATA.RankLevel, GameConstants.PLAYER_DATA.RankLevelCurrentXP, GameConstants.PLAYER_DATA.RankLevelMaxXP });
        Assert.Equal("2", TopBarScript.Instance._LevelupValue.text);
    }

    [Fact]
    public void FuelRefillsOverTimeIsUsedAndIsSavedAcrossPauses()
    {
        Host.Fresh();
        Host.Open("UIMain");
        // After 29 simulated seconds the tank holds only 0.5 fuel, which is below the amount
        // needed to play.
        EngineHost.Run(29f, 0.5f);
        Assert.Equal(0.5f, FuelManager.FuelValue, 1);
        Assert.False(FuelManager.HasEnoughFuelToPlay());
        FuelManager.FillFuel();
        FuelManager.UseFuel();
        Assert.True(FuelManager.HasEnoughFuelToPlay());
        // With 9 of 10 units and 60000 ms to refill a unit, the frame shows "9/10", a timer of
        // "0:1:0" (one minute) and a bar scale of 0.9.
        Assert.Equal(60000, FuelManager.getTimeToFill());
        EngineHost.Frame(0);
        Assert.Equal("9/10", Host.Named("FuelText").GetComponent<TextMesh>().text);
        Assert.Equal("0:1:0", Host.Named("FuelTimer").GetComponent<TextMesh>().text);
        Assert.Equal(0.9f, Host.Named("FuelBar").transform.localScale.x, 5);

        // Five more uses leave 4 units. Pausing saves them as 0.4.
        for (int i = 0; i < 5; i++) FuelManager.UseFuel();
        EngineHost.ApplicationPause(true);
        Assert.Equal(0.4f, PreferenceManager.getFuelValue(), 5);
        // A close time 120 seconds in the past refills 120 / 60 = 2 units on resume, so 0.4 + 0.2
        // = 0.6.
        PlayerPrefs.SetString("AA3D-CLOSE_TIME", DateTime.Now.AddSeconds(-120).ToBinary().ToString());
        EngineHost.ApplicationPause(false);
        Assert.Equal(0.6f, FuelManager.FuelPercentage, 2);

        // The tester's "Use Fuel" button takes 6 units down to 5.
        new GameObject("FuelTester").AddComponent<FuelTester>();
        EngineHost.Click("Use Fuel");
        EngineHost.Frame(0);
        Assert.Equal(5f, FuelManager.FuelValue, 1);
        EngineHost.Click("Fill Fuel");
        EngineHost.Frame(0);
        // Reloading the menu must not add a second FuelManager. Quitting saves the full tank as 1.
        Host.Open("UIMain");
        Assert.Single(Object.FindObjectsOfType<FuelManager>());
        EngineHost.ApplicationQuit();
        Assert.Equal(1f, PreferenceManager.getFuelValue());
    }

    [Fact]
    public void SettingsAndProgressAreSavedAndReported()
    {
        Host.Fresh();
        int coins = 0, cash = 0, level = 0;
        float xp = 0;
        Action<int> onCoins = v => coins = v, onCash = v => cash = v, onLevel = v => level = v;
        Action<float> onXP = v => xp = v;
        // Handlers on these static events are removed in the finally block so later tests don't
        // see them.
        PlayerPreferenceManager.OnCoinValueChanged += onCoins;
        PlayerPreferenceManager.OnCashValueChanged += onCash;
        PlayerPreferenceManager.OnLevelValueChanged += onLevel;
        PlayerPreferenceManager.OnXPChanged += onXP;
        try
        {
            // Each change raises its event with the new total and updates the same store read by
            // UGUI_Constants and ServerPreference.
            PlayerPreferenceManager.AddGold(50);
            PlayerPreferenceManager.AddCash(7);
            Assert.Equal(new[] { 50, 50, 7, 7 }, new[] { coins, UGUI_Constants.getPlayerCoins(), cash, ServerPreference.GetCash() });
            // The XP event reports a fraction: 50 of the 200 needed gives 0.25. Raising the level
            // by 2 from the starting 1 reports 3.
            PlayerPreferenceManager.SetNextlevelUpXP(200);
            PlayerPreferenceManager.IncrementCurrentXP(50);
            Assert.Equal(0.25f, xp);
            PlayerPreferenceManager.IncrementCurrentLevel(2);
            Assert.Equal(3, level);
            PlayerPreferenceManager.AddToTotalXP(30);
            Assert.Equal(30, PlayerPreferenceManager.GetTotalXP());
        }
        finally
        {
            PlayerPreferenceManager.OnCoinValueChanged -= onCoins;
            PlayerPreferenceManager.OnCashValueChanged -= onCash;
            PlayerPreferenceManager.OnLevelValueChanged -= onLevel;
            PlayerPreferenceManager.OnXPChanged -= onXP;
        }
        // After Fresh, sound, music and notifications all start on, and each toggle returns the
        // new state.
        Assert.True(PlayerPreferenceManager.IsSoundOn() && PlayerPreferenceManager.IsMusicOn() && PlayerPreferenceManager.IsNotificationOn());
        Assert.Equal(Constant.BOOL_STATE.OFF, PlayerPreferenceManager.ToggleSound());
        Assert.Equal(Constant.BOOL_STATE.ON, PlayerPreferenceManager.ToggleSound());
        Assert.Equal(Constant.BOOL_STATE.OFF, PlayerPreferenceManager.ToggleMusic());
        Assert.False(PlayerPreferenceManager.IsMusicOn());
        Assert.Equal(Constant.BOOL_STATE.OFF, PlayerPreferenceManager.ToggleNotification());
        // Awarding gold for key 4 is expected to credit once. Coins go from 50 to 54 even though
        // it is set true twice.
        PlayerPreferenceManager.SetHasAwardedGold(4, false);
        Assert.False(PlayerPreferenceManager.GetHasAwardedGold(4));
        PlayerPreferenceManager.SetHasAwardedGold(4, true);
        PlayerPreferenceManager.SetHasAwardedGold(4, true);
        Assert.Equal(54, UGUI_Constants.getPlayerCoins());
        Assert.True(PlayerPreferenceManager.GetIsFirstLaunch());
        PlayerPreferenceManager.SetIsFirstLaunch(false);
        PlayerPreferenceManager.SetHasFacebookLiked(true);
        PlayerPreferenceManager.SetGodMode(true);
        PlayerPreferenceManager.SetHasBeenThroughCompleteTutorial(true);
        PlayerPreferenceManager.setOneTimeChopperOfferTried();
        PlayerPreferenceManager.UnlockAchievement("boss", true);
        // Enemy kills accumulate, 3 + 2 = 5. The workshop tutorial, never set, stays false.
        PlayerPreferenceManager.AddToEnemiesKilled(3);
        PlayerPreferenceManager.AddToEnemiesKilled(2);
        Assert.True(!PlayerPreferenceManager.GetIsFirstLaunch() && PlayerPreferenceManager.GetHasFacebookLiked() && PlayerPreferenceManager.GetGodMode()
            && PlayerPreferenceManager.GetHasBeenThroughCompleteTutorial() && !PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()
            && PlayerPreferenceManager.getOneTimeChopperOfferTried() && PlayerPreferenceManager.IsUnlockedAchievement("boss"));
        Assert.Equal(5, PlayerPreferenceManager.GetEnemiesKilled());
    }

    [Fact]
    public void PlayerProfileIsSavedAsJsonAndLoadedByTheMenu()
    {
        Host.Fresh();
        Host.Open("UIMain");
        // With no saved profile the menu starts at rank 1.
        Assert.Equal(1, GameConstants.PLAYER_DATA.RankLevel);
        // The profile is saved as JSON under preferences, and the next menu load reads the same
        // fields back.
        CommonMethods.SetPlayerDate(new PlayerGameData { PlayerCoins = 12, PlayerFlagID = 3, RankLevelMaxXP = 400 });
        Assert.Contains("\"PlayerFlagID\":3", PreferenceManager.GetPlayerData());
        Host.Open("UIMain");
        Assert.Equal(new[] { 12, 3, 400 }, new[] { GameConstants.PLAYER_DATA.PlayerCoins, GameConstants.PLAYER_DATA.PlayerFlagID, GameConstants.PLAYER_DATA.RankLevelMaxXP });
    }

    [Fact]
    public void AchievementsAreReportedOnlyOnceSignedIn()
    {
        Host.Fresh();
        Host.Open("UIMain");
        IAchievement[] reported = null;
        // Progress sent before sign-in is not kept. After sign-in only the 100-enemy achievement
        // is reported, at 7.
        AchievementController.UnlockIncrementalAchievement(AchievementController.Incremental25Enemies, 5);
        Assert.False(AchievementController.IsLoggedIn());
        AchievementController.SignIn();
        AchievementController.UnlockIncrementalAchievement(AchievementController.Incremental100Enemies, 7);
        AchievementController.DisplayAchievement();
        Social.LoadAchievements(a => reported = a);
        Assert.True(AchievementController.IsLoggedIn());
        Assert.Equal(AchievementController.Incremental100Enemies + " 7", string.Join(",", reported.Select(a => a.id + " " + a.percentCompleted)));
    }

    [Fact]
    public void SoundsPlayOnlyWhenSoundIsOnAndMusicFollowsItsSetting()
    {
        Host.Fresh();
        Host.Open("UIMain");
        SoundManagerScript sound = CommonMethods.getSoundManager();
        Assert.Same(SoundManagerScript.GetInstance(), sound);
        // FIRE1 is expected to play both the fire and missile explosion sources. PLAYERHIT is
        // expected not to start PlayerHit.
        sound.playSound(Constant.Sounds.FIRE1);
        sound.playSound(Constant.Sounds.PLAYERHIT);
        Assert.True(sound.Fire1.isPlaying && sound.MissileExplosion.isPlaying && !sound.PlayerHit.isPlaying);
        // With sound off, effects stay silent, but PlayOneShot still plays on the manager's own
        // AudioSource.
        PreferenceManager.SetSoundOn(0);
        sound.playSound(Constant.Sounds.FIRE2);
        Assert.False(sound.Fire2.isPlaying);
        sound.PlayOneShot(new AudioClip(), 0.5f);
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);

        // Music is started by hand. handleSound stops it here, where sound was turned off above,
        // and pauseMenuMusic plays it for false and pauses it for true.
        AudioSource music = GameObject.FindGameObjectWithTag("BGMusic").GetComponent<AudioSource>();
        music.Play();
        CommonMethods.handleSound();
        Assert.False(music.isPlaying);
        CommonMethods.pauseMenuMusic(false);
        Assert.True(music.isPlaying);
        CommonMethods.pauseMenuMusic(true);
        Assert.False(music.isPlaying);
    }
}
