/*
 * Slides a row of house ads sideways on a timer, moving back and forth over the children of
 * adHolder. OnEnable counts the children, puts the holder back at x = 0 and starts MoveAd. Each
 * MoveAd run picks the next index, eases the holder's local x toward that index times
 * slideStepLength over slideDuration seconds, snaps to the target, waits slideFrequency, then
 * starts another MoveAd.
 */
using UnityEngine;
using System.Collections;

public class HouseAdSlider : MonoBehaviour
{
    [SerializeField]
    private Transform adHolder;

    private int adCount;
    private int adIndex;

    /// <summary>
    /// Always adIndex * slideStepLength; for example, index 2 with a step of 16 gives 32.
    /// </summary>
    private float xTargetPosition;
    private float xCurrentPosition;

    [SerializeField]
    private float slideStepLength = 16f;
    [SerializeField]
    private float slideDuration = 3f;
    [SerializeField]
    private float slideFrequency = 5f;

    private bool isGoingRight = true;
    /// <summary>
    /// Only the first slide after enabling waits at the start, because every later run has already
    /// waited at the end of the previous run.
    /// </summary>
    private bool isFirstAd = true;

    private void OnEnable()
    {
        adCount = adHolder.childCount;

        ResetVariables();

        // One ad or none has nowhere to slide to.
        if (adCount > 1)
            StartCoroutine(MoveAd());
    }

    private void ResetVariables()
    {
        isFirstAd = true;
        adIndex = 0;
        // Only x is reset; y and z are kept.
        adHolder.localPosition = new Vector3(0f, adHolder.localPosition.y, adHolder.localPosition.z);
        xTargetPosition = 0f;
        xCurrentPosition = 0f;
    }

    private void CalculateNewPosition()
    {
        // The direction flips at each end. With three ads the index runs 0,1,2,1,0,1 and so on.
        if (adIndex <= 0)
        {
            isGoingRight = true;
        }
        else if (adIndex >= (adCount - 1))
        {
            isGoingRight = false;
        }

        if (isGoingRight)
        {
            ++adIndex;
        }
        else
        {
            --adIndex;
        }

        xTargetPosition = adIndex * slideStepLength;
    }

    private IEnumerator MoveAd()
    {
        if(isFirstAd)
        {
            yield return new WaitForSeconds(slideFrequency);
            isFirstAd = false;
        }

        CalculateNewPosition();

        float timer = 0f;
        float xStartPosition = adHolder.localPosition.x;

        while(timer < slideDuration)
        {
            // The fraction runs from 0 up to just under 1; with a duration of 3 and a timer of
            // 1.5, x sits halfway between start and target.
            xCurrentPosition = Mathf.Lerp(xStartPosition, xTargetPosition, (timer / slideDuration));

            adHolder.localPosition = new Vector3(xCurrentPosition, adHolder.localPosition.y, adHolder.localPosition.z);

            timer += Time.deltaTime;

            yield return null;
        }

        // The loop ends before the fraction reaches 1, so this snap lands x exactly on the target.
        adHolder.localPosition = new Vector3(xTargetPosition, adHolder.localPosition.y, adHolder.localPosition.z);

        yield return new WaitForSeconds(slideFrequency);

        // A fresh MoveAd repeats the cycle, and because isFirstAd is now false it slides without
        // an extra wait.
        StartCoroutine(MoveAd());
    }
}
