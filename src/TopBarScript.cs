/*
 * Keeps the top bar's cash, coin, level and energy displays in step with stored values. Start
 * publishes this component through the static Instance and fills every display except the energy
 * bar, which changes only when energy is spent or set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour {

    public static TopBarScript Instance;
    public Image _EnergyBar;
    public Text _LevelupValue;
    public Image _LevelupBar;
    public Text _PlayerCash;
    public Text _PlayerCoins;



    public AudioSource energyConsumedSound;

	void Start () {
        Instance = this;
        UpdatePlayerCashInTopBar();
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void UpdatePlayerCoinsInTopBar()
    {
        _PlayerCoins.text = string.Empty + UGUI_Constants.getPlayerCoins();
    }

    public void UpdatePlayerCashInTopBar()
    {
        _PlayerCash.text = string.Empty + UGUI_Constants.getPlayerCash();
    }


    public void UpdateLevelUpInTopBar()
    {
		
        _LevelupValue.text = PreferenceManager.GetCurrentLevel() + string.Empty;
        float XP = ServerPreference.GetXP();
        float LevelXPLimti = PreferenceManager.GetXPLimitToLevelUp();
        // Fill is XP over the XP needed to level up, e.g. 250 of 1000 gives 0.25.
        _LevelupBar.fillAmount = XP / LevelXPLimti;
    }

    public void ReduceEnergyInTopBar()
    {
        // Spends fuel first, so the bar then shows the reduced fuel fraction.
        FuelManager.UseFuel();
        energyConsumedSound.Play();
        _EnergyBar.fillAmount = FuelManager.FuelPercentage;
    }

    public void SetEnergyInTopBar(float EnergyValue)
    {
        _EnergyBar.fillAmount = EnergyValue;
    }
}
