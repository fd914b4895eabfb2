/*
 * Runs a popup that grows its Holder from zero to full scale when shown and shrinks it back to
 * zero before closing. The close button and the device back button share one handler. That handler
 * ignores input while isAnimating is set. Otherwise it waits for the 0.3 second hide tween, then
 * pops this menu and calls the manager's death-menu show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFacebookPopup : IMenu {

    #region Inspector Variables

    public tk2dUIItem CloseButton;
    public tk2dUIItem ConnectButton;
    public GameObject Holder;

    #endregion


    #region Member Variables

    /// <summary>
    /// Target scale for the open tween, reached from the zero scale set by ResetForAnimation.
    /// </summary>
    Vector3 startScale = new Vector3(1f, 1f, 1f);

    bool isAnimating = false;

    #endregion


    #region Unity lifecycle

    void Start() {

        CloseButton.OnClick += BackButtonOnClick;
        ConnectButton.OnClick += ConnectButtonOnClick;
    }

    #endregion

    #region IMenu implementation

    public override void Show() {
        base.Show();

        //useful for animating open
        ResetForAnimation();

        StartCoroutine(AnimatedShow());

        GoogleAnalytics.Instance.LogPageView("Facebook Popup");
    }

    IEnumerator AnimatedShow() {
        isAnimating = true;

        // Repeats the reset from Show, so the tween starts from zero when the coroutine begins.
        ResetForAnimation();

        TweenScale scaleTween;
        scaleTween = TweenScale.Begin(Holder, 0.3f, startScale);

        scaleTween.method = UITweener.Method.EaseInOut;

        // Waits the same 0.3 seconds as the tween, so isAnimating clears only once the scale has
        // reached its target.
        yield return new WaitForSeconds(0.3f);

        isAnimating = false;
    }

    void ResetForAnimation() {
        Holder.transform.localScale = Vector3.zero;
    }

    public IEnumerator AnimatedHide(Action finishAction) {
        GameAudioController.PlayMenuBack();

        isAnimating = true;

        TweenScale scaleTween;
        scaleTween = TweenScale.Begin(Holder, 0.3f, Vector3.zero);

        scaleTween.method = UITweener.Method.EaseInOut;

        yield return new WaitForSeconds(0.3f);

        isAnimating = false;

        // Runs after the shrink, so the caller's menu change happens with the popup already at
        // zero scale.
        finishAction();
    }

    void ConnectButtonOnClick() {
    }

    #endregion

    #region Private methods

    void BackButtonOnClick() {

        // Presses during either the open or the close tween are dropped, so a second press cannot
        // start another hide and pop the menu twice.
        if (isAnimating) {
            return;
        }

        StartCoroutine(AnimatedHide(() => {
            NMenuManager.Manager.PopMenu();
            NMenuManager.Manager.OnDeathMenuShow();
        }));
    }

    #endregion

    #region IMenu implementation

    public override void OnBackButtonPressed() {
        BackButtonOnClick();
    }
    #endregion
}
