using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level's button: open when its level is at most the player's level.
/// </summary>
public class LevelButtonController : MonoBehaviour
{
    public int level;

    public void init(int playerLevel)
    {
        GetComponent<Button>().interactable = level <= playerLevel;
    }
}
