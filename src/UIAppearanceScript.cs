/*
 * Fades the background Image in, then two seconds later slides five tweened panels to their first
 * position and shows the player's total coins; level and coin text can also be set separately.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIAppearanceScript : MonoBehaviour
{

    public Image BG;
    public Text LevelNo;
    public Text TotalCoinsText;
    public Text CoinsText;
    public GameObject HomeButton;
    public AnimateTweenUsingPositionArray topLeftCorner, Centre, BottomLeftCorner,
        bottomCentre, topCentre;

    void Start()
    {
    }


    void Update()
    {

    }

    public void WinfailUIApear()
    {
        StartCoroutine(ChangeAlpha(BG, 0, 0.6f));
        // The method is found by its string name, so renaming AppearingAnimations breaks this call
        // silently.
        Invoke("AppearingAnimations", 2.0f);
    }

    IEnumerator ChangeAlpha(Image img, int from, float to)
    {
        Color temp = img.color;
        float limit = 0;
        // Alpha rises by 0.01 per step and stays below 'to', so 0.6 ends near 0.59 after about 60
        // frame-length waits.
        while (limit < to)
        {
            temp.a = limit;
            img.color = temp;
            limit += 0.01f;
            yield return new WaitForSeconds(0.0001f);
        }
    }

    public void AppearingAnimations()

    {
        if (PreferenceManager.GetCompletedTutorial3() == 0)
        {
            // A value of 0 means tutorial 3 is not completed, so the home button is hidden.
            HomeButton.SetActive(false);
        }
        topLeftCorner.MoveToPostion(0);
        topCentre.MoveToPostion(0);
        Centre.MoveToPostion(0);
        BottomLeftCorner.MoveToPostion(0);
        bottomCentre.MoveToPostion(0);
        TotalCoinsText.text = string.Empty + GameConstants.PLAYER_DATA.PlayerCoins;

    }
    public void setLevelNoText(int id)
    {
        if (LevelNo != null)
        {
            LevelNo.text = string.Empty + id;
        }
    }
    public void setCoinsText(int id)
    {
        if (CoinsText != null)
        {
            CoinsText.text = string.Empty + id;
        }
    }
}
