using UnityEngine;

public class AVHeyZapManagerAndroid : AVHeyZapManager
{
    public override void OnStart()
    {
#if UNITY_ANDROID 
        AVAndroidInterface.HeyZap.SetUp("YOUR_HEYZAP_PUBLISHER_ID");
#endif
    }

    public override void ShowVideo(RewardType rewardType)
    {
        VideoRewardHelper.lastVideoRewardType = rewardType;
#if UNITY_ANDROID 
        AVAndroidInterface.HeyZap.ShowVideo();
#endif
    }

    public override bool VideoAvailable()
    {
#if UNITY_ANDROID 
        return AVAndroidInterface.HeyZap.IsVideoAvailable();
#else
		return false;
#endif
    }

    public override void ShowInterstitial()
    {
#if UNITY_ANDROID 
        AVAndroidInterface.HeyZap.ShowInterstitial();
#endif
    }
}
