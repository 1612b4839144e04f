using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shows the troops left on each side and the battle's result.
/// </summary>
public class GameplayUIController : MonoBehaviour
{
    public Text PlayerRemainingCount;
    public Text EnemyRemainingCount;
    public GameObject WinPanel;
    public GameObject FailPanel;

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
        (isWin ? WinPanel : FailPanel).SetActive(true);
    }
}
