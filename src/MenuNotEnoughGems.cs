/*
 * Shows a popup that tells the player how many more gems they need and offers three in-app
 * purchases. Show scales the panel in, fills the price labels and subscribes to the
 * purchase-success event. The close button, the back key and a successful purchase all go through
 * OnBackButtonPressed, which unsubscribes that handler and then runs a hide that asks the menu
 * manager to remove this menu. The m_Animating flag, shared by both coroutines, stops a close from
 * taking effect during the 0.3-second opening animation.
 */
using UnityEngine;
using System.Collections;

public class MenuNotEnoughGems : IMenu
{
    const float TIME_ALLOWED = 3.0f;
    /// <summary>
    /// True while AnimatedShow or AnimatedHide runs; BackButtonOnClick does nothing while it is
    /// set.
    /// </summary>
    private bool m_Animating = false;
    public GameObject ScaleParent;
    public tk2dUIItem ButtonClose;
    public tk2dUIItem ButtonBuy1;
    public tk2dUIItem ButtonBuy2;
    public tk2dUIItem ButtonBuy3;
                         
    public tk2dUIItem ButtonBuyUG1;
    public tk2dUIItem ButtonBuyUG2;
    public tk2dUIItem ButtonBuyUG3;

    public tk2dTextMesh needAmountTxt;

    public tk2dTextMesh cost1;
    public tk2dTextMesh cost2;
    public tk2dTextMesh cost3;
    public tk2dTextMesh costUG1;
    public tk2dTextMesh costUG2;
    public tk2dTextMesh costUG3;
    
    /// <summary>
    /// The three UG buttons are hidden and get no handlers; only close and the three standard buy
    /// buttons are wired.
    /// </summary>
    void Start() {
        ButtonClose.OnClick += this.CloseOnClick;

        ButtonBuyUG1.gameObject.SetActive(false);
        ButtonBuyUG2.gameObject.SetActive(false);
        ButtonBuyUG3.gameObject.SetActive(false);

        ButtonBuy1.OnClick += this.Buy1OnClick;
        ButtonBuy2.OnClick += this.Buy2OnClick;
        ButtonBuy3.OnClick += this.Buy3OnClick;
    }
    void CloseOnClick () {
        OnBackButtonPressed();
    }
    /// <summary>
    /// Each buy button requests a fixed entry of AVAppConstants.InAppPurchases, and Show fills
    /// cost1..cost3 from the same entries so the label matches the purchase.
    /// </summary>
    void Buy1OnClick()
    {
		AVInAppUnity.Instance.RequestPurchase(AVAppConstants.InAppPurchases[6]);
    }
    void Buy2OnClick () {
		AVInAppUnity.Instance.RequestPurchase(AVAppConstants.InAppPurchases[8]);
    }
    void Buy3OnClick () {
		AVInAppUnity.Instance.RequestPurchase(AVAppConstants.InAppPurchases[9]);
    }

    public void Show(int cost)
    {
        base.Show();
        // Example: cost 10 with 7 gems gives needGems 3 and "you need 3 more gems"; with 9 gems it
        // gives the singular "gem". A cost of 0 clears the text.
        int needGems = cost - SaveData.Gems;
        if (cost == 0)
            this.needAmountTxt.text = string.Empty;
        else if (needGems == 1)
            this.needAmountTxt.text = "you need " + needGems + " more gem";
        else
            this.needAmountTxt.text = "you need " + needGems + " more gems";
        base.StartCoroutine(this.AnimatedShow());

		cost1.text = AVAppConstants.InAppPurchases[6].Price;
		cost2.text = AVAppConstants.InAppPurchases[8].Price;
		cost3.text = AVAppConstants.InAppPurchases[9].Price;

		costUG1.text = AVAppConstants.InAppPurchases[0].Price;
		costUG2.text = AVAppConstants.InAppPurchases[2].Price;
		costUG3.text = AVAppConstants.InAppPurchases[5].Price;

		AVInAppUnity.Instance.OnPurchaseSuccedded += this.PurchaseDone;
    }
    IEnumerator AnimatedShow()
    {
        this.m_Animating = true;

        // Starts at quarter size and eases to full size over 0.3 s; the wait below matches, so
        // m_Animating clears when the tween ends.
        this.ScaleParent.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
        TweenScale scaleTween = TweenScale.Begin(this.ScaleParent, 0.3f, Vector3.one);
        scaleTween.method = UITweener.Method.EaseInOut;
        //Wait for secondary menu to animate
        yield return new WaitForSeconds(0.3f);

        this.m_Animating = false;
    }
    IEnumerator AnimatedHide(System.Action finishAction)
    {
        GameAudioController.PlayMenuBack();
        this.m_Animating = true;

        // finishAction runs at once, so the hide has no animation and m_Animating is set only
        // briefly.
        finishAction();

        this.m_Animating = false;
        yield break;
    }
    void BackButtonOnClick()
    {
        if (!this.m_Animating)
        {
            // Stops any coroutine of this menu that is still running before the hide starts.
            base.StopAllCoroutines();
            base.StartCoroutine(this.AnimatedHide
                    (
                        delegate
                        {
                            NMenuManager.Manager.HideNotEnoughGemsMenu();
                        }
                    )
                );
        }
    }
    public void PurchaseDone()
    {
        Debug.Log("here purhase done");
        OnBackButtonPressed();
    }

    public override void OnBackButtonPressed()
    {
		// Unsubscribes before hiding, so a later purchase does not call PurchaseDone on this
		// closed menu.
		AVInAppUnity.Instance.OnPurchaseSuccedded -= this.PurchaseDone;
        this.BackButtonOnClick();
    }
}
