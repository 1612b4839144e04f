/*
 * Shows the rank-up screen. Half a second after Start it checks the shared player data, and when
 * XP passes the threshold it raises the rank, doubles the threshold, refreshes the top bar and
 * opens the level-up screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelUpScript : MonoBehaviour {

    private MainMenuManager _menu;
    public Text _LevelNo;
    public Text levelUpReward;
    public AudioSource levelUpSound;

	// Use this for initialization
	IEnumerator Start () 
    {
        yield return new WaitForSeconds(0.5f);
        _menu = MainMenuManager.Instance ;
        CheckLevelUp();
	}
	




	// Update is called once per frame
	void Update () 
    {
	    
	}

    public void CheckLevelUp()
    {
        // The test is strict and runs once per call, and current XP is never reduced. With 250 XP
        // and a threshold of 200, the threshold becomes 400 and the rank rises by one. With 900 XP
        // the rank still rises only once.
        if (GameConstants.PLAYER_DATA.RankLevelCurrentXP > GameConstants.PLAYER_DATA.RankLevelMaxXP)
        {
            GameConstants.PLAYER_DATA.RankLevelMaxXP *= 2;
            GameConstants.PLAYER_DATA.RankLevel++;
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            ShowLevelUpScreen(GameConstants.PLAYER_DATA.RankLevel);
            MainMenuManager.Instance.OnLevelUpScreen();
        }
    }

    public void ShowLevelUpScreen(int level)
    {
        _LevelNo.text = level + "";     
    }
}
