/*
 * Drives one level button in the mission list. SetWindow fills its labels from one mission entry
 * of an episode and numbers it across episodes. It then makes the button disabled, enabled and
 * focused, or enabled and marked selected, following the entry's flags. A click stores the level
 * number and type in UGUI_Constants and, for normal levels only, hands control to the scene's
 * Sniper3DLevelManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelWindow : MonoBehaviour {


    public enum LevelType
    {
        Level,
        TrainingLevel,
		Survival
    }

    public LevelType selectedLevelType;

    public Text CashReward;
    public Text EnergyRequired;
    public Text LevelMessage;
    public Text LevelTitle;
    public int LevelID;

    public bool IsActive;
    public bool IsSelected;
    public Button _LevelButton;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}



    /// <summary>
    /// _LevelID is the mission's index in the episode; LevelID adds the episode's unlock level,
    /// numbering missions across episodes.
    /// </summary>
    public void SetWindow(Sniper3DLevelInfo levelInfo, int _LevelID)
    {
		// With LevelToUnlockEpisode 10 and _LevelID 2, LevelID is 12.
		LevelID = levelInfo.LevelToUnlockEpisode + _LevelID;
         // Each label is optional; a missing one is left out.
         if(CashReward)
         CashReward.text = levelInfo._LevelData[_LevelID].CashCost.ToString();

         if(EnergyRequired)
         EnergyRequired.text = levelInfo._LevelData[_LevelID].EnergyCost.ToString();

         if(LevelMessage)
         LevelMessage.text = levelInfo._LevelData[_LevelID].Message1;

         if(LevelTitle)
         LevelTitle.text = levelInfo._LevelData[_LevelID].Title;

        // Only unlocked entries not marked selected take focus through Select.
        if(levelInfo._LevelData[_LevelID].IsLocked)
        {
            
            _LevelButton.interactable = false;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = false;
            IsSelected = false;
        }
        else if(levelInfo._LevelData[_LevelID].IsSelected == false)
        {
            _LevelButton.interactable = true;
            _LevelButton.Select();
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = true;
            IsSelected = false;
        }
        else 
        {
            _LevelButton.interactable = true;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = true;
            IsSelected = true;
        }


      
    }

    public void OnLevelWindowClicked()
    {



        _LevelButton.GetComponent<Image>().SetNativeSize();
        if (SoundManagerScript.GetInstance())
        {
            SoundManagerScript.GetInstance().playSound(Constant.Sounds.BUTTONPRESS);
        }
        // Stored one above LevelID, so LevelID 12 selects level 13.
        UGUI_Constants.Selected_Level = LevelID + 1;
        UGUI_Constants.LevelType = selectedLevelType.ToString();

        // Training and survival windows only record their choice; only Level windows call the
        // level manager.
        if (selectedLevelType.ToString() == LevelType.Level.ToString())
        {
            var LevelManager = FindObjectOfType<Sniper3DLevelManager>();
            LevelManager.OnLevelWindowClicked();
        }
    }

}
