using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;


public class Sniper3DLevelManager : MonoBehaviour
{
	[Tooltip("Is Level Panel Grid or Scroll")]
	public bool isScrollablePanel;
	int EpisodeNum = 1;
	[Tooltip("Level Button Object to be created in LevelButtonContainer")]
	public GameObject LevelButtonPrefab;
	[Tooltip("The Parent Container of LevelButtons")]
	public GameObject LevelButtonContainer;
	[Tooltip("Level Info For All Episodes")]
	public Sniper3dEpisodeInfo _EpisodeInfo;

	MainMenuManager MenuScript;
	public AnimateTweenUsingPositionArray IAPScreen;
	int SelectedGunID, OtherGunID;
	int CurrentLevel;
	bool IsStart = false;
	int TrainingLevelsPlayed = 0;

	Sniper3DLevelWindow[] windows;
	public Transform ContentWindow;

	public IEnumerator Start()
	{				
		yield return new WaitForSeconds(0.2f);
		MenuScript = UGUI_SingeltonBase<MainMenuManager>.Instance;
	}

	public void GenerateLevelsPanelForEpisode(int _episodeNum)
	{
		if (_episodeNum < 1) {
			return;
		}
		EpisodeNum = _episodeNum - 1;
		IsStart = true;

		CurrentLevel = GetLatestLevel ();

		// Missions are numbered across episodes, so the progress is taken back to this episode's
		// own indices.
		int TopUnlockedLevel = PreferenceManager.GetLevel() - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode;
		for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++) {
			
			if (TopUnlockedLevel >= i) {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false; 
			} else {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true; 
			}

			if (i == TopUnlockedLevel) {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true; 
			} else {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false; 
			}
		}

		windows = GetComponentsInChildren<Sniper3DLevelWindow> ();
		if (windows != null && windows.Length > 0) {
			foreach (Sniper3DLevelWindow win in windows) {
				win.transform.parent = null;
				Destroy (win.gameObject);
			}
		}
		for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++) {
			GameObject obj = Instantiate(LevelButtonPrefab) as GameObject;
			obj.GetComponent<LevelButtonController> ().level = i + 1;
			obj.transform.parent = LevelButtonContainer.transform;
			obj.transform.localScale = new Vector3 (1, 1, 1);
		}


		windows = null;
		windows = GetComponentsInChildren<Sniper3DLevelWindow> ();
		int count = 0;
		foreach (Sniper3DLevelWindow window in windows) {
			window.SetWindow (_EpisodeInfo._EpisodeData [EpisodeNum], count);
			count++;
		}

		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
		}


		if (isScrollablePanel) {
			ScrollToCurrent ();
		}
	}

	public void ScrollToCurrent()
	{

		if (CurrentLevel >= 3) {
			ContentWindow.localPosition = new Vector3 (0, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
			ContentWindow.localPosition += Vector3.left * ( (((CurrentLevel - 3) % 27) *250) + 300);
		}
	}

	public void AvoidLockedLevelShow ()
	{
		if (CurrentLevel - 1 > GetLatestLevel ()) {
			CurrentLevel = GetLatestLevel ();
		}
		UGUI_Constants.AppendIfContainsAndLog (ref UGUI_Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
	}

	public int ReturnLevelForGA()
	{
		return CurrentLevel - 1;
	}

	void Update()
	{
	}

	/// <summary>
	/// Play Button pressed
	/// </summary>
	void OnPlayButtonPressed()
	{
		GunBuyStoreTutorial bStore = FindObjectOfType<GunBuyStoreTutorial> ();
		if (bStore) {
			LeanTween.cancel (bStore.StartButtonEp1.gameObject);
		}

		UGUI_Constants.Selected_Level = CurrentLevel;
		UGUI_Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString ();
		LevelSelected (_EpisodeInfo._EpisodeData [EpisodeNum]._LevelData [(CurrentLevel - 1) - _EpisodeInfo._EpisodeData [EpisodeNum].LevelToUnlockEpisode]);


		Play();
	}

	void Play()
	{
		#if UNITY_EDITOR
		Debug.Log ("LOG: <color=cyan> Currently into UGUI " + Sniper3dEpisodeInfo.EpisodesName [UGUI_Constants.CurrentEpisode] + " Level " + UGUI_Constants.Selected_Level + "</color>");
		#endif
	}

	public void OnLevelWindowClicked()
	{
		CurrentLevel = UGUI_Constants.Selected_Level;
		for (int i = 0; i < _EpisodeInfo._EpisodeData [EpisodeNum]._LevelData.Length; i++) {
			if (i == CurrentLevel - 1 - _EpisodeInfo._EpisodeData [EpisodeNum].LevelToUnlockEpisode) {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true; 
			} else {
				_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false; 
			}
		}
		int count = 0;
		foreach (Sniper3DLevelWindow window in windows) {
			window.SetWindow (_EpisodeInfo._EpisodeData [EpisodeNum], count);
			count++;
		}
		LevelSelected (_EpisodeInfo._EpisodeData [EpisodeNum]._LevelData [(CurrentLevel - 1) - _EpisodeInfo._EpisodeData [EpisodeNum].LevelToUnlockEpisode]);
	}

	public void LevelSelected (Sniper3DLevelData data)
	{
		UGUI_Constants.MissionTitle = data.Title;
		UGUI_Constants.Objective = data.Objective;
		UGUI_Constants.Target = data.Target;
		UGUI_Constants.Intel = data.Intel;
		UGUI_Constants.WinMessage = data.WinCaseMessage;
		UGUI_Constants.FailMessage = data.FailCaseMessage;
		UGUI_Constants.CashReward = data.CashCost;
		UGUI_Constants.Level_Message = data.Message1;
		UGUI_Constants.Level_XP = data.MinimumXP;

		UGUI_Constants.Selected_Level = CurrentLevel;

		UGUI_Constants.CurrentLevelRequiresSniper = true;
	}

	public void LevelSelected (int index)
	{
		Sniper3DLevelData data = _EpisodeInfo._EpisodeData [EpisodeNum]._LevelData [index];
		UGUI_Constants.CashReward = data.CashCost;
		UGUI_Constants.Level_Message = data.Message1;
		UGUI_Constants.Level_XP = data.MinimumXP;

		UGUI_Constants.Selected_Level = CurrentLevel;

		UGUI_Constants.CurrentLevelRequiresSniper = true;
	}

	public void SetLatestLevel()
	{
		CurrentLevel = GetLatestLevel ();
	}

	public int GetLatestLevel()
	{
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
			return 1;
		}
		int TopUnlockedLevel = PreferenceManager.GetLevel() - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode;
		int latestLevel = 0;
		for (int i = 0; i < _EpisodeInfo._EpisodeData [EpisodeNum]._LevelData.Length; i++) {
			if (TopUnlockedLevel >= i) {
				latestLevel = i + 1;
			}
		}

		return latestLevel;
	}

	void DisableTutorial()
	{
		foreach (Sniper3DLevelWindow window in windows) {
			if (window.LevelID == 0) {
				window.gameObject.SetActive (false);
				ContentWindow.localPosition += Vector3.left;
				break;
			}
		}
	}
}

public class MenuAct
{
	public event System.Action MenuPop = delegate { };

	public void PopMenu ()
	{
		MenuPop ();
	}
}
