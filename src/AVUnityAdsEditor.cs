/*
 * Editor-side manager: every reward type reports a video ready, and ShowVideo stores the reward
 * type, then reports completion with an empty zone at frame end.
 */
using UnityEngine;
using System.Collections;

public class AVUnityAdsEditor : AVUnityAdsManager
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
		yield return new WaitForEndOfFrame();		
		VideoComplete( zoneIndex );
	}
	
	public override bool VideoAvailable( RewardType rewardType )
	{
		return true;
	}
}
