/*
 * Editor-side ad manager: a video is always available, and showing one records the reward type and
 * then reports completion without playing anything.
 */
using UnityEngine;
using System.Collections;

public class AVHeyZapManagerEditor : AVHeyZapManager
{
	public override void OnStart()
	{
	}
	
	public override void ShowVideo(RewardType rewardType)
	{
		VideoRewardHelper.lastVideoRewardType = rewardType;
		StartCoroutine( VideoCompleted( string.Empty ) );
	}
	
	IEnumerator VideoCompleted( string zoneIndex )
	{		
		// Completion waits until the end of the current frame and passes an empty zone.
		yield return new WaitForEndOfFrame();		
		VideoComplete( zoneIndex );
	}
	
	public override bool VideoAvailable()
	{
		return true;
	}
	
	public override void ShowInterstitial()
    {
    }
}
