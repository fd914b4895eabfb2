/*
 * Runs a loading screen before the "Demo" scene. Start hides the label and both spinners, sizes
 * the background to the screen, shrinks the loader to almost nothing and starts the Load
 * coroutine. Load grows the loader, fills the bar over a fixed time through FillLoadingBar, then
 * shows the label and spinners and loads the scene asynchronously. Update turns the two spinners
 * every frame, even while they are hidden.
 */
using UnityEngine;
using System;
using System.Collections;

public class LoadWebGame : MonoBehaviour
{
	
    //Declare NGUI Variables
    public UISprite backgroundTexture;
    public GameObject LoaderParent;
    public UILabel loadingLabel;
    public UISprite loadingRotationSpriteOne,loadingRotationSpriteTwo;
    public UIFilledSprite loadingBar;

    public ButtonEventHandler Box10Button;


    // Use this for initialization
    void Start()
    {
		
		NGUITools.SetActive(loadingLabel.gameObject, false);
		NGUITools.SetActive(loadingRotationSpriteOne.gameObject, false);
		NGUITools.SetActive(loadingRotationSpriteTwo.gameObject, false);
		
        Box10Button.onTouchUpInside += new BtnEventHandle(OnBox10Click);




        loadingBar.fillAmount = 0f;


        DrawingSettings.DetectDimensions();

        // The background is first scaled from a 650x570 base by the width multiplier. If that
        // leaves it shorter than the screen, it is scaled again by the height multiplier instead,
        // keeping the same aspect ratio.
        backgroundTexture.transform.localScale = new Vector3(650f * DrawingSettings.WidthMultiplier, 570f * DrawingSettings.WidthMultiplier, 1f);

        if (backgroundTexture.transform.localScale.y < Screen.height) {
            backgroundTexture.transform.localScale = new Vector3(650f * DrawingSettings.HeightMultiplier, 570f * DrawingSettings.HeightMultiplier, 1f);
        }

        Application.targetFrameRate = 60;

        // The loader starts almost invisible, and Load tweens it up to Vector3.one.
        LoaderParent.transform.localScale = new Vector3(0.0001f, 0.0001f, 0.0001f);
        StartCoroutine(Load());
    }

	
	void OnBox10Click ( object sender, EventArgs e ){
		
	}
	
    IEnumerator FillLoadingBar(float barLoadingTime)
    {

        float timeElapsed = 0;

        while (timeElapsed < barLoadingTime) {
            timeElapsed += Time.deltaTime;

            // The fill is elapsed time divided by total time. For example, with a 6-second fill, 3
            // seconds elapsed gives 0.5.
            loadingBar.fillAmount = ((1f / barLoadingTime) * timeElapsed);
            yield return new WaitForEndOfFrame();
        }

        // The last frame's deltaTime can push the value past 1, so the fill is pinned to exactly 1
        // after the loop.
        loadingBar.fillAmount = 1f;
    }
	
	 
    IEnumerator Load() {
        yield return new WaitForSeconds(0.25f);
        AVUtility.TweenScaleEaseInOut(LoaderParent, 0.75f, Vector3.one);
		// This wait matches the 0.75-second tween, so the bar starts filling only after the loader
		// reaches full size.
		yield return new WaitForSeconds(0.75f);
		
        float loadTime = 6;
        
		// Load waits here until the bar is full. The bar is driven by this fixed time, not by real
		// load progress.
		yield return StartCoroutine(FillLoadingBar(loadTime));
		
		NGUITools.SetActive(loadingLabel.gameObject, true);
		NGUITools.SetActive(loadingRotationSpriteOne.gameObject, true);
		NGUITools.SetActive(loadingRotationSpriteTwo.gameObject, true);
		
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        AsyncOperation op = Application.LoadLevelAsync("Demo");

        if (op != null)
        {

            // The async operation is polled once per frame until it reports progress of 1. If op
            // is null, the loop is skipped.
            while (op.progress < 1)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        
    }


    void Update() {
        // Both spinners turn at 6 degrees per second, in opposite directions.
        loadingRotationSpriteOne.transform.Rotate(new Vector3(0, 0, 1), 6f * Time.deltaTime);
        loadingRotationSpriteTwo.transform.Rotate(new Vector3(0, 0, 1), -6f * Time.deltaTime);
    }
}
