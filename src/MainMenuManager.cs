using UnityEngine;

/// <summary>
/// The menu scene's start: loads the player's profile and moves between the store, the in-app
/// screen and the level-up screen.
/// </summary>
public class MainMenuManager : UGUI_SingeltonBase<MainMenuManager>
{
    public bool isIAPView;
    public AnimateTweenUsingPositionArray IAPScreen;
    public AnimateTweenUsingPositionArray StoreScreen;
    public GameObject LevelUpScreen;

    protected override void Awake()
    {
        base.Awake();
        // The saved profile, or a new one when none is saved yet.
        GameConstants.PLAYER_DATA = CommonMethods.GetPlayerDate() ?? new PlayerGameData();
    }

    /// <summary>
    /// Closes the in-app screen when it is shown, else leaves the store.
    /// </summary>
    public void OnBackButtonPressed()
    {
        if (isIAPView)
        {
            isIAPView = false;
            IAPScreen.MoveToPostion(1);
        }
        else
        {
            StoreScreen.MoveToPostion(1);
        }
    }

    public void OnLevelUpScreen()
    {
        LevelUpScreen.SetActive(true);
    }
}
