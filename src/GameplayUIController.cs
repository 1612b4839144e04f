using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows the troops left on each side and the battle's result; a won mission pays its reward and
/// XP and opens the next mission.
/// </summary>
public class GameplayUIController : MonoBehaviour
{
    public Text PlayerRemainingCount;
    public Text EnemyRemainingCount;
    public UIAppearanceScript WinPanel;
    public UIAppearanceScript FailPanel;

    void Awake()
    {
        // A mission starts before Begin and without its result screen.
        GameConstants.IsBeginPressed = false;
        Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE = false;
    }

    public void UpdatePlayerRemainingCount(int count)
    {
        PlayerRemainingCount.text = count.ToString();
    }

    public void UpdateEnemyRemainingCount(int count)
    {
        EnemyRemainingCount.text = count.ToString();
    }

    /// <summary>
    /// scores holds the surviving player troops on a win, and is null on a fail.
    /// </summary>
    public void SetResult(bool isWin, List<TroopInfo> scores)
    {
        UIAppearanceScript screen = isWin ? WinPanel : FailPanel;
        screen.gameObject.SetActive(true);
        screen.setLevelNoText(Constant.CURRENT_LVL);
        if (isWin)
        {
            ServerPreference.AddCash(UGUI_Constants.CashReward);
            GameConstants.PLAYER_DATA.RankLevelCurrentXP += UGUI_Constants.Level_XP;
            // Winning the latest mission opens the next one.
            if (Constant.CURRENT_LVL == PreferenceManager.GetLevel())
                PreferenceManager.SetLevel(Constant.CURRENT_LVL + 1);
            screen.setCoinsText(UGUI_Constants.CashReward);
        }
        Constant.IS_LEVEL_COMPLETE_SCREEN_ACTIVE = true;
        screen.WinfailUIApear();
    }
}
