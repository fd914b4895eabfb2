/*
 * Shows a panel that scales up from a quarter size and offers a one-time gem reward. Presses of
 * the get-gems button are ignored while the 0.75 second show tween runs. After that, if the
 * AwardedSaveMe preference is still 0, a press marks it, adds 5 gems, saves, and pops the menu
 * through AnimatedHide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuFreeGemsInfoPanel : IMenu {
    public GameObject ScaleParent;
    public ButtonEventHandler ButtonGetFreeGems;

    /// <summary>
    /// True during the show tween, which keeps the reward button inactive until the panel has
    /// reached full scale.
    /// </summary>
    private bool m_Animating = false;

    void Start() {
        ButtonGetFreeGems.onTouchUpInside += ButtonGetFreeGemsOnClick;
    }

    private void ButtonGetFreeGemsOnClick(object sender, EventArgs e) {
        if (m_Animating == true) {
            return;
        }

        //Check if the player has already received free gems
        if (PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0) {
            PlayerPrefs.SetInt("AwardedSaveMe", 1);

            SaveData.Gems += 5;
            SaveData.SaveAll();

            //Close the popup
            StartCoroutine(AnimatedHide(() => {
                NMenuManager.Manager.PopMenu();
            }));
        }
    }

    public override void Show() {
        base.Show();

        GoogleAnalytics.Instance.LogPageView("Free Gems info");

        StartCoroutine(AnimatedShow());
    }

    IEnumerator AnimatedShow() {
        m_Animating = true;

        ScaleParent.transform.localScale = new UnityEngine.Vector3(0.25f, 0.25f, 0.25f);

        TweenScale scaleTween;
        scaleTween = TweenScale.Begin(ScaleParent, 0.75f, UnityEngine.Vector3.one);
        scaleTween.method = UITweener.Method.EaseInOut;

        yield return new UnityEngine.WaitForSeconds(0.75f);

        m_Animating = false;
    }

    IEnumerator AnimatedHide(Action finishAction) {
        GameAudioController.PlayMenuBack();
        m_Animating = true;

        // Calls the close action at once with no scale tween, so m_Animating is set and cleared
        // within the same frame.
        finishAction();

        m_Animating = false;
        yield break;
    }

    private void BackButtonOnClick(object sender, EventArgs e) {
        ButtonGetFreeGemsOnClick(null, null);
    }
}
