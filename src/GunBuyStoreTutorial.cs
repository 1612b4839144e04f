/*
 * Runs the store tutorial by showing one prompt at a time. Each step first calls DisableAll, which
 * hides every prompt, the pointer hand and the play panel, and then turns on its own prompt. Every
 * step except enforceWelcomeDialogue does nothing once Sniper3DTutorialPreferenceManager reports
 * that the buy-gun store tutorial has been done. LeanTween moves the hand between fixed local
 * points and pulses the start buttons.
 */
using UnityEngine;
using UnityEngine.UI;
public class GunBuyStoreTutorial : MonoBehaviour 
{

    public Transform Welcome;
    
    public Transform SelectGun;
    public Transform ClickBuy;
    public Transform ConfirmBuy;
    public Transform EquipGun;

    public Transform Back;

    public Transform PlayPanel;
    public GameObject gunButton;
    public GameObject BuyButton;
    public GameObject HandAnimation;
    public GameObject ShopButtonEp1;
    public GameObject ShopButtonEp2;
    public GameObject StartButtonEp1;
    public GameObject StartButtonEp2;
	// Use this for initialization
	void Start () 
    {
	
	}
	// Update is called once per frame
	void Update () 
    {
	}
    #region EnforcingTutorial

    public void enforceWelcomeDialogue()
    {
        DisableAll();
        Welcome.gameObject.SetActive(true);
        // DisableAll leaves the buy button's parent alone, so the steps set it themselves: it is
        // hidden here and at gun selection, and EnforceGunBuy shows it again.
        BuyButton.transform.parent.gameObject.SetActive(false);
    }

    public void EnforceGunSelection()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            BuyButton.transform.parent.gameObject.SetActive(false);
            SelectGun.gameObject.SetActive(true);
            HandAnimation.SetActive(true);
        }
    }

    public void EnforceGunBuy()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            BuyButton.transform.parent.gameObject.SetActive(true);
            ClickBuy.gameObject.SetActive(true);
            this.HandAnimation.SetActive(true);
            // Slides the hand over one second to a fixed local coordinate.
            // EnforceGunBuyConfirmation then moves it on to a second fixed point.
            LeanTween.moveLocal(this.HandAnimation, new Vector3(-64.5f, 136.4f, -18f), 1f);
        }
    }

    public void EnforceGunEquip()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            this.HandAnimation.SetActive(true);
            this.EquipGun.gameObject.SetActive(true);
        }
    }

    public void EnforceGunBuyConfirmation()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            this.HandAnimation.SetActive(true);
            ConfirmBuy.gameObject.SetActive(true);
            LeanTween.moveLocal(this.HandAnimation, new Vector3(31.7f, 201.3f, -18f), 1f);
        }
    }

    public void enforcePlay()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
        {
            DisableAll();
            ShopButtonEp1.SetActive(false);
            ShopButtonEp2.SetActive(false);
            // Keeps x and y and sets the world z of both hidden shop buttons to -200.
            ShopButtonEp1.transform.position = new Vector3(ShopButtonEp1.transform.position.x, ShopButtonEp1.transform.position.y, -200);
            ShopButtonEp2.transform.position = new Vector3(ShopButtonEp2.transform.position.x, ShopButtonEp2.transform.position.y, -200);
            // Scales the start buttons to 1.1 and back every 0.5 seconds with no end, and
            // DisableAll does not stop these tweens.
            LeanTween.scale(StartButtonEp1, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
            LeanTween.scale(StartButtonEp2, Vector2.one * 1.1f, 0.5f).setLoopPingPong();
            PlayPanel.gameObject.SetActive(true);
        }
    }
   

  
    #endregion


    /// <summary>
    /// Touches only the prompts, the hand and the play panel. The buy button's parent, Back, and
    /// the shop and start buttons stay as they are.
    /// </summary>
    public void DisableAll()
    {
        SelectGun.gameObject.SetActive(false);
        ClickBuy.gameObject.SetActive(false);
        ConfirmBuy.gameObject.SetActive(false);
        EquipGun.gameObject.SetActive(false);
        Welcome.gameObject.SetActive(false);

        HandAnimation.SetActive(false);
        PlayPanel.gameObject.SetActive(false);
    }
}
