/*
 * Runs the gun shop screen. The player picks a gun by a one-based id, which is kept zero-based in
 * gunMoveCounter, and the script shows that gun's model, stat bars and price. It also shows
 * whichever of Buy, Equip, the Equipped tag or the level-needed panel fits the gun's lock state.
 * Buying checks coins or cash against the gun's price, spends it through ServerPreference, marks
 * the gun purchased and unlocked, and refreshes the counters; a shortfall opens the in-app
 * purchase screen on offers that would cover the price. While the buy-gun tutorial is unfinished,
 * several entry points push GunBuyStoreTutorial to its next step. A timed stat upgrade waits on a
 * timer, then raises one stat by a tenth of its min-to-max span.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Newtonsoft.Json;

using System.Timers;

public class NewStoreScript : MonoBehaviour {


	public Text txtPlayerCash;
	public Text txtPlayerCoins;
	public GameObject LevelNeededGO;

	public AnimateTweenUsingPositionArray UpgradeBottomBar;
	public AnimateTweenUsingPositionArray UpGradeButtons;
	public AnimateTweenUsingPositionArray UpGradePanel;
	public AnimateTweenUsingPositionArray MachineBottomBar;
	public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;
	public AnimateTweenUsingPositionArray GunsModel;
	public AnimateTweenUsingPositionArray ButtonsCategorySection;
	public AnimateTweenUsingPositionArray LevelScreen;
	public AnimateTweenUsingPositionArray LevelScreen2;


	public AnimateTweenUsingPositionArray squadScreen;
	public AnimateTweenUsingPositionArray TrainingLevelScreen;
	public AnimateTweenUsingPositionArray LevelModes;

	public GameObject[] Guns;
	public Text[] GunNames;

	/// <summary>
	/// Zero-based index of the gun being shown, shared by the buy, equip, select and price code.
	/// Buttons pass one-based ids, so onSniperButton(2) sets this to 1.
	/// </summary>
	int gunMoveCounter = 0;
	MainMenuManager MenuScript;
	public GameObject ButtonBuyGun;
	public GameObject ButtonquipGun;
	public GameObject EquippedTag;

	public Image DamageBar;
	public Image StabilityBar;
	public Image ZoomBar;
	public Image ClipSizeBar;
	public Text GunPrice;
	/// <summary>
	/// Set in Awake and cleared by the first UpdateGunsStats call, so only that first call shows
	/// and hides the gun models itself.
	/// </summary>
	bool isFromAwake = false;

	public AnimateTweenUsingPositionArray IAPScreen;

	int RequiredCoins;
	int RquiredCash;
	/// <summary>
	/// Read by waittimer when its timer ends: DelayedUpdateId picks the stat (1 damage, 2
	/// stability, 3 zoom, 4 clip size) and DelayedGunId the gun that gets the upgrade.
	/// </summary>
	int DelayedUpdateId;
	int DelayedGunId;
	public AudioSource gunBuySound;

	/// <summary>
	/// Raised by onPlayPressed after the store hides itself and before any scene change.
	/// </summary>
	public static event Action OnStorePlayPressed;
	public static event Action OnGunUpgraded;
	public static event Action OnShieldUpgraded;

	/// <summary>
	/// Static, so it keeps its value across scene loads for the rest of the run; ForceStore clears
	/// it, so the forced shop opening happens at most once per run.
	/// </summary>
	private static bool isForceStoreFirstTime =true;


	#region ScreenIndices

	/// <summary>
	/// Named zero-based positions in Guns and in the gun data list, the values gunMoveCounter
	/// takes. The one-based ids passed to onSniperButton and ChangeGun(int) are these plus one.
	/// </summary>
	public static class GunIDForGunMoveCounter
	{
		public const int Sniper1 = 0;
		public const int Sniper2 = 1;
		public const int Sniper3 = 2;
		public const int Sniper4 = 3;

		public const int Auto1 = 4;
		public const int Auto2 = 5;
		public const int Auto3 = 6;
		public const int Auto4 = 7;

		public const int Special1 = 8;
		public const int Special2 = 9;
		public const int Special3 = 10;
		public const int Special4 = 11;

		public const int Sniper5 = 12;
		public const int Sniper6 = 13;
		public const int Sniper7 = 14;
		public const int Sniper8 = 15;

		public const int Auto5 = 16;
		public const int Auto6 = 17;
		public const int Auto7 = 18;
		public const int Auto8 = 19;

		public const int Special5 = 20;
		public const int Special6 = 21;
		public const int Special7 = 22;
		public const int Special8 = 23;

		public const int Auto9 = 24;
		public const int Sniper9 = 25;
		public const int Sniper10 = 26;
		public const int Sniper11 = 27;
		public const int Sniper12 = 28;

	}

	#endregion
	/// <summary>
	/// Fills each gun name label from the gun data entry at the same index, sized through
	/// ResolveTextSize with 30. The forced shop opening runs only when the buy-gun tutorial is
	/// unfinished, the player has just come from gameplay and the latest level is 3.
	/// </summary>
	void Awake()
	{
		isFromAwake = true;
		for(int ix=0;ix<GunNames.Length;ix++)
		{
			GunNames[ix].text = CommonMethods.ResolveTextSize(LoadGunData.Instance.GunDataList[ix].name, 30);
		}
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() &&
		   UGUI_Constants.isComingFromGameplay && UGUI_PreferenceManager.getLatestLevel() == 3)
		{
			// ForceStore hides every prompt before it opens the gun shop, so the welcome follows it.
			StartCoroutine(ForceStore());
			FindObjectOfType<GunBuyStoreTutorial>().enforceWelcomeDialogue();	
		}
	}
	
	/// <summary>
	/// Checks level 3 and the static flag again, so it opens the shop at most once. It hides the
	/// tutorial prompts and opens the shop. After 1.3 seconds, if the buy tutorial is still
	/// unfinished, it asks for gun selection.
	/// </summary>
	IEnumerator ForceStore()
	{
		if(UGUI_PreferenceManager.getLatestLevel()==3 && isForceStoreFirstTime)
		{

			GunBuyStoreTutorial tuto = FindObjectOfType<GunBuyStoreTutorial>();
			tuto.DisableAll();
		 	OnMachineGun();
			isForceStoreFirstTime = false;
			yield return new WaitForSeconds(1.3f);
			if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
			{
				tuto.EnforceGunSelection();	
			}
		}	
	}
	// Use this for initialization
	void Start ()
	{
		MenuScript = UGUI_SingeltonBase<MainMenuManager>.Instance;
		
		// Cached once here; CheckGunStatus compares it with each gun's unlock level to choose
		// between the Buy button and the level-needed panel.
		_LatestLevel = UGUI_PreferenceManager.getLatestLevel(); 
		
		var _LevelManagerScene = FindObjectsOfType<Sniper3DLevelManager>();
		Sniper3DLevelManager _LevelManager = null;
		foreach(var item in _LevelManagerScene)
		{
			_LevelManager = item;
			break;
		}
		// Shows the equipped gun's model; getEquipedPlane returns the zero-based index that
		// setEquiped stores.
		Guns[UGUI_PreferenceManager.getEquipedPlane()].gameObject.SetActive(true);
	}

	/// <summary>
	/// Always refreshes the stat bars for index. The model toggling runs only on the first call
	/// after Awake; later switches are made by ChangeGun at the end of the model tween.
	/// </summary>
	void UpdateGunsStats(int index)
	{
		UpdateBarFill(index);	
		if(isFromAwake)
		{
			for (int i = 0; i < Guns.Length; i++)
			{
				if (index == i)
				{
					Guns[i].gameObject.SetActive(true);
				} else
				{
					Guns[i].gameObject.SetActive(false);
				}
			}
			isFromAwake = false;
		}
	}
	#region GameObject Buttons

	/// <summary>
	/// Opens the shop with its section's local x reset to 0. While the store tutorial is unfinished
	/// it starts the swipe prompt. It then shows gun id 2 during the buy tutorial, otherwise gun id
	/// 1.
	/// </summary>
	public void OnMachineGun()
	{
		SniperGunSection.localPosition = new Vector3(0,SniperGunSection.localPosition.y,SniperGunSection.localPosition.z);
		
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial())
		{
			Sniper3DMenuTutorialManager TutorialManagerInstance = FindObjectOfType<Sniper3DMenuTutorialManager>();
			if(TutorialManagerInstance)
			{
				TutorialManagerInstance.ForceWeaponSwipe();	
			}
		}
		
		UGUI_Constants.EventFlowString2 += ":Gunshop";
		
		// Sets the buttons for index 1; onSniperButton below sets them again for the gun actually
		// shown.
		CheckGunStatus (1);
		gunMoveCounter = 0;
		CategoryScreenUpgrdaesection.MoveToPostion (0, false, 0.7f);
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
		{
			onSniperButton(2);		
		}else
		{
			onSniperButton(1);
		}
	}
	public void ToGunShop()
	{
		
	}

	/// <summary>
	/// Moves both level screens to their position 1 and the shop bars and category buttons to
	/// position 0, then shows the gun with the given one-based id.
	/// </summary>
	public void OnMachineGun(int id){
		CheckGunStatus (1);
		LevelScreen.MoveToPostion (1, false, 0.5f);
		LevelScreen2.MoveToPostion (1, false, 0.5f);
		MachineBottomBar.MoveToPostion (0, false, 0.5f);
		gunMoveCounter = 0;
		ButtonsCategorySection.MoveToPostion (0, false, 0.65f);
		CategoryScreenUpgrdaesection.MoveToPostion (0, false, 0.7f);

		onSniperButton(id);
	}
	/// <summary>
	/// One upgrade step is a tenth of the selected gun's min-to-max span. getSelectedGun is
	/// one-based, hence the minus one. With min 20 and max 70 the step is 5.
	/// </summary>
	float StepCountDamage()
	{
		int SelectedGun = UGUI_PreferenceManager.getSelectedGun();
		int GunIndex = SelectedGun-1;
		return ((STATCONSTANTS.GunMaxDamage[GunIndex] - STATCONSTANTS.GunMinDamage[GunIndex]) / 10);
	}

	/// <summary>
	/// Same tenth-of-range step as StepCountDamage, taken from the stability range.
	/// </summary>
	float StepCountStability()
	{
		int SelectedGun = UGUI_PreferenceManager.getSelectedGun();
		int GunIndex = SelectedGun-1;
		return ((STATCONSTANTS.GunMaxStability[GunIndex] - STATCONSTANTS.GunMinStability[GunIndex]) / 10f);
	}

	/// <summary>
	/// Same tenth-of-range step, taken from the zoom range.
	/// </summary>
	float StepCountZoom()
	{
		int SelectedGun = UGUI_PreferenceManager.getSelectedGun();
		int GunIndex = SelectedGun-1;
		return ((STATCONSTANTS.GunMaxZoom[GunIndex] - STATCONSTANTS.GunMinZoom[GunIndex]) / 10f);
	}

	/// <summary>
	/// Same tenth-of-range step, taken from the capacity range.
	/// </summary>
	float StepCountClipSize()
	{
		int SelectedGun = UGUI_PreferenceManager.getSelectedGun();
		int GunIndex = SelectedGun-1;
		return ((STATCONSTANTS.GunMaxCapacity[GunIndex] - STATCONSTANTS.GunMinCapacity[GunIndex]) / 10f);
	}

	/// <summary>
	/// Polls once per frame until the timer has no seconds left. It then applies the step chosen by
	/// DelayedUpdateId to DelayedGunId and resets that gun's upgrading mark to 0. Any other id
	/// applies nothing and leaves the mark as it is.
	/// </summary>
	IEnumerator waittimer(GenericTimer tim)
	{
		while (tim.RemainingSeconds > 0)
		{
			yield return null;
		}

		switch (DelayedUpdateId)
		{
			case 1:
				UGUI_PreferenceManager.upgradeAirGunDamage(DelayedGunId,StepCountDamage());
				UGUI_PreferenceManager.setGunUpgrading (DelayedGunId, 0);
				break;
			case 2:
				UGUI_PreferenceManager.upgradeAirGunStability(DelayedGunId,StepCountStability());
				UGUI_PreferenceManager.setGunUpgrading (DelayedGunId, 0);
				break;
			case 3:
				UGUI_PreferenceManager.upgradeAirGunZoom(DelayedGunId,StepCountZoom());
				UGUI_PreferenceManager.setGunUpgrading (DelayedGunId, 0);
				break;
			case 4:
				UGUI_PreferenceManager.upgradeAirGunCapacity(DelayedGunId,StepCountClipSize());
				UGUI_PreferenceManager.setGunUpgrading (DelayedGunId, 0);
				break;
		}
	}

	/// <summary>
	/// True only when all four stat levels of the gun are exactly 9.
	/// </summary>
	private bool checkUpgradeAchievements(int index)
	{
		if( UGUI_PreferenceManager.getAirGunCapacityLevel(index) == 9 && UGUI_PreferenceManager.getAirGunDamageLevel(index) == 9 && UGUI_PreferenceManager.getAirGunZoomLevel(index) == 9 && UGUI_PreferenceManager.getAirGunStabilityLevel(index) == 9 )
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Activates only the model at gunMoveCounter, then snaps the model tween back to position 0
	/// with no duration. onSniperButton runs this as the callback of its tween to position 1, so
	/// the model swaps after that tween.
	/// </summary>
	void ChangeGun()
	{
		for(int ix=0;ix < Guns.Length;ix++)
		{
			if (gunMoveCounter == ix)
			{
				Guns[ix].gameObject.SetActive(true);
			}
			else
			{
				Guns[ix].gameObject.SetActive(false);
			}
		}
		GunsModel.MoveToPostion(0,false,0f);
	}
	/// <summary>
	/// Takes a one-based gun id: ChangeGun(3) shows Guns[2].
	/// </summary>
	public void ChangeGun(int selectedGun)
	{
		gunMoveCounter = selectedGun-1;
		ChangeGun();
	}
	/// <summary>
	/// An unlocked gun gets the Equip button, or the Equipped tag if it is the equipped one. A
	/// locked gun gets Buy once _LatestLevel reaches its unlock level; otherwise it gets the
	/// level-needed panel, with that level written into its LvlNumber text.
	/// </summary>
	void CheckGunStatus(int index)
	{
		
		// Hidden first, so only the equipped-gun branch turns it back on.
		EquippedTag.gameObject.SetActive (false);
		
		if(UGUI_Constants.getIsGunUnLocked(index))
		{
			LevelNeededGO.SetActive(false);
			ButtonquipGun.gameObject.SetActive (true);
			ButtonBuyGun.gameObject.SetActive (false);
			if(UGUI_PreferenceManager.getEquipedPlane()==index)
			{
				ButtonquipGun.gameObject.SetActive(false);
				EquippedTag.gameObject.SetActive(true);
			}
			
		} 
		else
		{
			// The unlock table is read at index+1, so it is keyed by the one-based gun id.
			int _CurrentLevelToUnlock = GunsUnlockData._GunsUnlockData[index+1];
			
			ButtonquipGun.gameObject.SetActive(false);
			if(_LatestLevel >= _CurrentLevelToUnlock)
			{
				
				ButtonBuyGun.gameObject.SetActive(true);
				LevelNeededGO.SetActive(false);
				
				
			}
			else
			{
				
				
				ButtonBuyGun.gameObject.SetActive(false);
				LevelNeededGO.SetActive(true);
				TextMesh[] texts = LevelNeededGO.GetComponentsInChildren<TextMesh>();
	            foreach(TextMesh item in texts)
	            {
					if(string.Equals(item.gameObject.name, "LvlNumber"))
					{
						item.text = _CurrentLevelToUnlock.ToString();
					}
	            }
			}
		
			// Currency 2 shows the Coins icon on the buy button and any other value shows the Gems
			// icon. This reads the entry at gunMoveCounter.
			if(LoadGunData.Instance.GunDataList[gunMoveCounter].currency==2)
			{
				ButtonBuyGun.transform.FindChild("Gems").gameObject.SetActive(false);
				ButtonBuyGun.transform.FindChild("Coins").gameObject.SetActive(true);
			}
			else
			{
				
				ButtonBuyGun.transform.FindChild("Gems").gameObject.SetActive(true);
				ButtonBuyGun.transform.FindChild("Coins").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Main path for showing a gun by one-based id. It stores id-1, refreshes the bars and buttons,
	/// and tweens the model out, with ChangeGun swapping it when the tween ends. It then writes the
	/// price, so id 1 shows entry 0's price.
	/// </summary>
	public void onSniperButton(int id)
	{
        
		// During the buy tutorial, picking id 2 (the second gun, the tutorial's) moves the tutorial
		// to its buy step.
		if(id==2 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() &&
		   FindObjectOfType<GunBuyStoreTutorial>())
		{
			FindObjectOfType<GunBuyStoreTutorial>().EnforceGunBuy();
		}
		gunMoveCounter = id-1;
		UpdateGunsStats(gunMoveCounter);
		CheckGunStatus (gunMoveCounter);
		GunsModel.MoveToPostion (1, false, 0f, ChangeGun);
		GunPrice.text = LoadGunData.Instance.GunDataList[gunMoveCounter].price.ToString();
	}

	/// <summary>
	/// Hides only the first four models in Guns.
	/// </summary>
	public void DisableGun()
	{
		for(int ix=0;ix<4;ix++)
		{
			if(Guns[ix].gameObject.activeSelf)
			{
		    	Guns[ix].gameObject.SetActive(false);		
			}
		}
	}

	public void Sniper2Tutorial()
	{
		onSniperButton(2);
	}

	/// <summary>
	/// Hides the store and raises OnStorePlayPressed first. If the store was opened from the menu
	/// it loads LoadingScene; otherwise it only marks the scene state as gameplay.
	/// </summary>
	void onPlayPressed()
	{
		gameObject.SetActive(false);
		if(OnStorePlayPressed!=null)
		{
			OnStorePlayPressed();
		}

		if(UGUI_Constants.StoreFromMenu)
		{
			UGUI_Constants.Current_Scene = UGUI_Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");	
		}else
		{
			UGUI_Constants.Current_Scene = UGUI_Constants.Android_Scene.GAMEPLAY;
		}

	}

	/// <summary>
	/// Sets the scene state to MENU before loading the Menu scene.
	/// </summary>
	void onBackPressed()
	{
		gameObject.SetActive(false);
		UGUI_Constants.Current_Scene = UGUI_Constants.Android_Scene.MENU;
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Prompts play, closes the store through the menu's back handling, then records the buy
	/// tutorial as done, which stops the tutorial branches in this class from firing.
	/// </summary>
	public void GunBuyTutorialComplete()
	{
		FindObjectOfType<GunBuyStoreTutorial>().enforcePlay();
		MenuScript.OnBackButtonPressed();
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
	}

	/// <summary>
	/// The tutorial is moved to its confirmation step whether or not the gun is unlocked; only an
	/// unlocked gun is selected and the store closed.
	/// </summary>
	public void OnSelectGun()
	{

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
		{
			GunBuyStoreTutorial TutorialInstance = FindObjectOfType<GunBuyStoreTutorial>();
			if(TutorialInstance)
			{
				TutorialInstance.EnforceGunBuyConfirmation();
			}
		}
		
		if(UGUI_Constants.getIsGunUnLocked(gunMoveCounter))
		{
		  // The selected gun is stored one-based, unlike the equipped index, which setEquiped
		  // stores zero-based.
		  UGUI_PreferenceManager.setSelectedGun(gunMoveCounter+1);
		    MenuScript.OnBackButtonPressed();
		}
	}
	
	/// <summary>
	/// Builds a label from the price type, where 2 means gold, and the price: a gold gun priced 500
	/// gives GoldGun500.
	/// </summary>
	string getGunSelectGAEventString()
	{
		bool GunIsGoldPurchase = STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2;
		if(GunIsGoldPurchase)
		{
			return("GoldGun" + LoadGunData.Instance.GunDataList[gunMoveCounter].price);
		}else{
			return("CashGun" + LoadGunData.Instance.GunDataList[gunMoveCounter].price);
		}
	}
	
	public void OnBuyGun ()
	{
    	
		// Logged before any check, so attempts that end on the IAP screen are recorded too.
		UGUI_Constants.EventFlowString += ":Buy";
		UGUI_Constants.ReportEventFlowString();
		UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":Buy", ":Play");
		
		
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
		{
			GunBuyStoreTutorial TutorialInstance = FindObjectOfType<GunBuyStoreTutorial>();
			if(TutorialInstance)
			{
				TutorialInstance.EnforceGunEquip();
			}
		}
		
		// Coins are the gold currency; every other currency value is paid in cash.
		bool GunIsGoldPurchase = LoadGunData.Instance.GunDataList[gunMoveCounter].currency == (int)UGUI_Constants.buyingType.COINS;

		bool enoughPlayerMonies = false;
		if(GunIsGoldPurchase)
		{
			enoughPlayerMonies = UGUI_Constants.getPlayerCoins() >= LoadGunData.Instance.GunDataList[gunMoveCounter].price;
		}else
		{
			enoughPlayerMonies = UGUI_Constants.getPlayerCash() >= LoadGunData.Instance.GunDataList[gunMoveCounter].price;	
		}
		
		// Seconds until the stored promotion ends, negative once it has passed. A promotion
		// applies only when the discounted weapon's id equals this gun's one-based id, a timer has
		// been set and time remains.
		int SecondsRemainingForPromotion = (int)(UGUI_PreferenceManager.getPromoTimer() - DateTime.Now).TotalSeconds;
		if(UGUI_Constants.discountedWeaponInfo!=null  && 
		   UGUI_Constants.discountedWeaponInfo.id == gunMoveCounter+1 &&
		   UGUI_PreferenceManager.getPromoTimer() != DateTime.MinValue && 
		   SecondsRemainingForPromotion > 0)
		{
			
			// During a live promotion, affordability is judged in coins against the discounted
			// amount. When that amount is met the method returns here without calling BuyWeapon.
			enoughPlayerMonies = UGUI_Constants.getPlayerCoins() >= UGUI_Constants.discountedWeaponInfo.discountedbuyingAmount;	
			
			if(enoughPlayerMonies)
			{
				return;
			}
		}
		
      	if(enoughPlayerMonies)
		{
			BuyWeapon(gunMoveCounter);
		}
		else // FLOWTHROUGH FROM HERE SUGGESTING IAP SCREEN
		{
		    MenuScript.isIAPView = true;

		    // The list price, not the discounted one, sets which offers qualify.
		    int RequiredAmount = LoadGunData.Instance.GunDataList[gunMoveCounter].price;

		    if (GunIsGoldPurchase) 
			{
				UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddGold", ":Play");
		        UGUI_Constants.CashSelected = false;

		        // Sends GoldOfferSelected for every pack index x whose quantity plus the current
		        // coins reaches the price. With 80 coins, a price of 200 and packs of 100 and 500,
		        // only x = 1 is sent.
		        for (int x = 0; x < UGUI_InAppHandler.GoldQuantities.Length; x++) 
				{
		            if ((UGUI_Constants.getPlayerCoins() + UGUI_InAppHandler.GoldQuantities[x]) >= RequiredAmount) 
					{
						IAPScreen.SendMessage("GoldOfferSelected",x);
		            }					
		        }
		      } 
			else 
			{
		        UGUI_Constants.CashSelected = true;
				UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddCash", ":Play");
		        // Same rule for cash packs: each index whose quantity plus current cash reaches
		        // the price is sent as CashOfferSelected.
		        for (int x = 0; x < UGUI_InAppHandler.CashQuantities.Length; x++) 
				{
		            if ((UGUI_Constants.getPlayerCash() + UGUI_InAppHandler.CashQuantities[x]) >= RequiredAmount) 
					{
						IAPScreen.SendMessage("CashOfferSelected",x);
		            }
		        }
		    }

		    // A new handler is added to the static InAppCanceled event on every shortfall. On
		    // cancel it logs Fail and moves the IAP screen to position 0, then opens its coin or
		    // cash view according to this gun's currency.
		    UGUI_InAppHandler.InAppCanceled += () => {
				UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":Fail", ":Play");
		        IAPScreen.MoveToPostion (0, false, 0f, () => {
		            if (GunIsGoldPurchase) 
					{
		                IAPScreen.SendMessage("onGetCoins");
		            } 
					else 
					{
		                IAPScreen.SendMessage("onGetCash");
		            }
		        });
		        };
		}
	}

	/// <summary>
	/// Buy weapon using its index in the gun list.
	/// </summary>
	/// <param name="itemID">Index of the gun in the gun list.</param>
	public void BuyWeapon(int itemID)
	{
        // Checks the balance held by ServerPreference rather than UGUI_Constants. On success it
        // adds the negated price, copies the new balance into UGUI_Constants, records the purchase
        // under the one-based id and updates the shop.
        bool GunIsGoldPurchase = LoadGunData.Instance.GunDataList[itemID].currency == (int)UGUI_Constants.buyingType.COINS;
		if (GunIsGoldPurchase)
		{
			double playerGold = LoadGunData.Instance.GunDataList[itemID].price;
			if (ServerPreference.GetGold() >= playerGold)
			{
				ServerPreference.AddGold((int)(-playerGold));
				UGUI_Constants.setPlayerCoins(ServerPreference.GetGold());

				//item purchased successfully, save it in ServerPrefence;
				ServerPreference.SetIsWeaponPurchased(itemID + 1, true);
                updateAfterBuying(GunIsGoldPurchase);
			}
			else
			{
                // Too little gold: CashSelected is false and the IAP screen opens its coin view.
                MenuScript.isIAPView = true;
                UGUI_Constants.CashSelected = false;
                IAPScreen.MoveToPostion (0, false, 0f, () => {
                    if (GunIsGoldPurchase) 
                    {
                        IAPScreen.SendMessage("onGetCoins");
                    } 
                    else 
                    {
                        IAPScreen.SendMessage("onGetCash");
                    }
                });


            }
        } 
		else 
		{
            double playerCash = LoadGunData.Instance.GunDataList[itemID].price;
			if (ServerPreference.GetCash() >= playerCash)
			{
                ServerPreference.AddCash((int)(-playerCash));
                UGUI_Constants.setPlayerCash(ServerPreference.GetCash());
				//item purchased successfully, save it in ServerPrefence;
				ServerPreference.SetIsWeaponPurchased(itemID + 1, true);
                updateAfterBuying(GunIsGoldPurchase);
			}
			else
			{
                // Too little cash: CashSelected is true and the IAP screen opens its cash view.
                MenuScript.isIAPView = true;
                UGUI_Constants.CashSelected = true;
                IAPScreen.MoveToPostion (0, false, 0f, () => {
                    if (GunIsGoldPurchase) 
                    {
                        IAPScreen.SendMessage("onGetCoins");
                    } 
                    else 
                    {
                        IAPScreen.SendMessage("onGetCash");
                    }
                });
            }
		}
	}

    /// <summary>
    /// Update after buying.
    /// </summary>
    /// <param name="GunIsGoldPurchase">If set to <c>true</c> gun is gold purchase.</param>
    private void updateAfterBuying(bool GunIsGoldPurchase)
    {
        ButtonBuyGun.SetActive(false);
        ButtonquipGun.SetActive(true);
        // Unlocks the gun at gunMoveCounter in both the loaded data and UGUI_Constants. OnBuyGun
        // passes gunMoveCounter to BuyWeapon, so on that path this is the gun just bought.
        LoadGunData.Instance.GunDataList[gunMoveCounter].isUnlocked = true;
        UGUI_Constants.setIsGunUnLocked(gunMoveCounter, true);
        ButtonBuyGun.SetActive(false);
        ButtonquipGun.SetActive(true);

        // Clamps negative balances and animates the counters, then plays the purchase sound and
        // logs success to both event flow strings.
        updateCashCoin();
        PlayGunBuySound();
        UGUI_Constants.EventFlowString += ":Success";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":Success", ":Play");
    }

    public void PlayGunBuySound()
	{
		gunBuySound.Play();
	}

	/// <summary>
	/// Stores the zero-based index as the equipped gun, then checks the status again, so the
	/// Equipped tag replaces the Equip button.
	/// </summary>
	public void setEquiped()
	{
		UGUI_PreferenceManager.setEquipedPlane(gunMoveCounter);
		CheckGunStatus (gunMoveCounter);
	}

	/// <summary>
	/// CashSelected is false for gold and true for cash. Once the screen has moved to position 0,
	/// it receives onGetCoins or onGetCash to match.
	/// </summary>
	public void ShowInAppPanel(bool gold)
	{
		MenuScript.isIAPView = true;
        if (gold)
        {
            UGUI_Constants.CashSelected = false;
        }
        else
        {
            UGUI_Constants.CashSelected = true;
        }


        IAPScreen.MoveToPostion (0, false, 0f, () => {
            if (gold)
            {
                IAPScreen.SendMessage("onGetCoins");
            }
            else
            {
                IAPScreen.SendMessage("onGetCash");
            }
        });
	}

    /// <summary>
    /// Raises negative stored balances to 0, then animates each label from the number it shows to
    /// the stored balance over one second. Convert.ToInt32 throws FormatException if a label holds
    /// non-numeric text.
    /// </summary>
    public void updateCashCoin()
    {
		var PlayerCoins = UGUI_Constants.getPlayerCoins();
		var PlayerCash = UGUI_Constants.getPlayerCash();
		
        if (PlayerCoins < 0)
        {
            UGUI_Constants.setPlayerCoins(0);
        }
 
        if (PlayerCash < 0)
        {
            UGUI_Constants.setPlayerCash(0);
        }
        CommonMethods.AnimateText(this, txtPlayerCoins, Convert.ToInt32(txtPlayerCoins.text), UGUI_Constants.getPlayerCoins(), 1f);
        CommonMethods.AnimateText(this, txtPlayerCash, Convert.ToInt32(txtPlayerCash.text), UGUI_Constants.getPlayerCash(), 1f);
    }

	#endregion


	#region PlayerStats

	/// <summary>
	/// Each bar's fill is the gun's current stat over that stat's maximum for the same index, so a
	/// maxed stat fills its bar; damage 35 of 70 gives 0.5.
	/// </summary>
	void UpdateBarFill(int index)
	{
		StabilityBar.fillAmount = UGUI_PreferenceManager.getAirGunStability(index) / STATCONSTANTS.GunMaxStability[index];
		ZoomBar.fillAmount = UGUI_PreferenceManager.getAirGunZoom(index)/STATCONSTANTS.GunMaxZoom[index];
		DamageBar.fillAmount = UGUI_PreferenceManager.getAirGunDamage(index)/STATCONSTANTS.GunMaxDamage[index];
		ClipSizeBar.fillAmount = UGUI_PreferenceManager.getAirGunCapacity(index) /STATCONSTANTS.GunMaxCapacity[index];
	}
	#endregion

	#region TempFunctions
	public Transform PlayButton;
	int _LatestLevel;
    #endregion

    
    /// <summary>
    /// OnMachineGun resets its local x to 0 and keeps its y and z.
    /// </summary>
    public Transform SniperGunSection;
    #region TestingTimer
    int UpdateId;
    #endregion
}
