/*
 * Reads and writes the store tutorial's progress as 0/1 integers in PlayerPrefs. An unset key
 * reads as 0, so a fresh install counts as not yet through. The gameplay flag is only forwarded to
 * PlayerPreferenceManager.
 */
using UnityEngine;

/// <summary>
/// The store tutorial's saved steps; the gameplay tutorial's flag is PlayerPreferenceManager's.
/// </summary>
public class Sniper3DTutorialPreferenceManager
{
    public static bool GetHasBeenThroughStoreTutorial()
    {
        return PlayerPrefs.GetInt("S3D-STORE_TUTORIAL", 0) == 1;
    }

    public static bool GetHasBeenThroughStoreTutorialBuyGun()
    {
        return PlayerPrefs.GetInt("S3D-STORE_TUTORIAL_BUY_GUN", 0) == 1;
    }

    public static void SetHasBeenThroughStoreTutorialBuyGun(bool val)
    {
        PlayerPrefs.SetInt("S3D-STORE_TUTORIAL_BUY_GUN", val ? 1 : 0);
    }

    public static bool GetHasBeenThroughGamePlayTutorial()
    {
        return PlayerPreferenceManager.GetHasBeenThroughGamePlayTutorial();
    }
}
