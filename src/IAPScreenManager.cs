/*
 * Runs the in-app purchase screen. After a 0.2 second wait, Start takes MainMenuManager.Instance
 * and fills the price labels from UGUI_Constants.InApp_PriceList. The onGet and onDirect handlers
 * append an :AddGold or :AddCash step to the shared UGUI_Constants event flow string and report
 * it. The onDirect handlers also set the menu's isIAPView flag and move the other currency panel
 * and both buttons to position index 1 with 0 as the timing argument, then move the screen and the
 * chosen panel to index 0 with 0.2. Offer selections pass their id to UGUI_InAppHandler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class IAPScreenManager : MonoBehaviour
{

    public AnimateTweenUsingPositionArray CoinsPanel;
    public AnimateTweenUsingPositionArray CashPanel;
    public AnimateTweenUsingPositionArray CoinsButton;
    public AnimateTweenUsingPositionArray CashButton;
    public AnimateTweenUsingPositionArray IAPScreen;
    int Scene;
    MainMenuManager MenuScript;

    /// <summary>
    /// MenuScript stays null until this wait ends, so onDirectCoins, onDirectCash and onBACK need
    /// it to have passed.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        MenuScript = MainMenuManager.Instance;
        getLocalPrices();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void onGetCoins()
    {
        // Appends before reporting so the report includes this step, and EventFlowString2 goes by
        // reference so the helper can change it in place.
        UGUI_Constants.EventFlowString += ":AddGold";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddGold", ":Play");
    }
    public void onGetCoins(bool noLogs)
    {
        UGUI_Constants.EventFlowString += ":AddGold";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddGold", ":Play");
    }
    public void onGetCash()
    {
        UGUI_Constants.EventFlowString += ":AddCash";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddCash", ":Play");
    }

    public void onDirectCoins()
    {
        Scene = 2;

        MenuScript.isIAPView = true;

        CashPanel.MoveToPostion(1, false, 0f);
        CoinsButton.MoveToPostion(1, false, 0f);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);

        UGUI_Constants.EventFlowString += ":AddGold";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddGold", ":Play");
    }
    /// <summary>
    /// Does the same panel moves as onDirectCoins but logs no event flow step.
    /// </summary>
    public void onDirectCoins(bool nolog)
    {
        Scene = 2;

        MenuScript.isIAPView = true;

        CashPanel.MoveToPostion(1, false, 0f);
        CoinsButton.MoveToPostion(1, false, 0f);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CoinsPanel.MoveToPostion(0, false, 0.2f);
    }
    public void onDirectCash()
    {
        Scene = 2;

        MenuScript.isIAPView = true;

        CoinsPanel.MoveToPostion(1, false, 0f);
        CoinsButton.MoveToPostion(1, false, 0f);
        CashButton.MoveToPostion(1, false, 0f);

        IAPScreen.MoveToPostion(0, false, 0.2f);
        CashPanel.MoveToPostion(0, false, 0.2f);

        UGUI_Constants.EventFlowString += ":AddCash";
        UGUI_Constants.ReportEventFlowString();
        UGUI_Constants.AppendIfContainsAndLog(ref UGUI_Constants.EventFlowString2, ":AddCash", ":Play");
    }


    public void onBACK()
    {
        MenuScript.OnBackButtonPressed();

    }

    /// <summary>
    /// The id goes to UGUI_InAppHandler unchanged, and nothing here checks it.
    /// </summary>
    public void GoldOfferSelected(int id)
    {
        UGUI_InAppHandler.Purchase_Gold(id);
    }

    public void CashOfferSelected(int id)
    {
        UGUI_InAppHandler.Purchase_Cash(id);
    }

    void removeAdsSelected()
    {
        UGUI_InAppHandler.Purchase_AdRemoval();
    }

    public void getLocalPrices()
    {
        // When the price list is empty, labels keep their current text. Otherwise each configured
        // product whose id is a key gets the mapped price string, and ids that are not keys are
        // skipped.
        if (UGUI_Constants.InApp_PriceList.Count > 0)
        {
            for (int i = 0; i < inAppPrices.Length; i++)
            {
                if (UGUI_Constants.InApp_PriceList.ContainsKey(inAppPrices[i].productId))
                {
                    // priceText needs a TextMesh component, or GetComponent returns null and this
                    // assignment throws.
                    inAppPrices[i].priceText.GetComponent<TextMesh>().text = UGUI_Constants.InApp_PriceList[inAppPrices[i].productId];
                }
            }
        }
    }
    /// <summary>
    /// Pairs a store product id with the object whose TextMesh shows its price, and is set in the
    /// inspector through inAppPrices.
    /// </summary>
    [Serializable]
    public class InappProduct
    {
        public string productId;
        public GameObject priceText;
    }

    public InappProduct[] inAppPrices;
}
