using UnityEngine;

public class AVUnityAdsAndroid : AVUnityAdsManager
{
    public override void OnStart()
    {
#if UNITY_ANDROID
        AVAndroidInterface.UnityAds.SetUp("YOUR_UNITY_ADS_GAME_ID");
#endif
    }

    public override void ShowVideo(RewardType rewardType)
    {
        VideoRewardHelper.lastVideoRewardType = rewardType;
#if UNITY_ANDROID
        string rewardZone = string.Empty;
        switch(rewardType)
        {
            case RewardType.Coins:
                rewardZone = "animalfarmcoins";
                break;
            case RewardType.Gems:
                rewardZone = "animalfarmgems";
                break;
            case RewardType.Resurrection:
                rewardZone = "animalfarmreso";
                break;
        }

        m_lastZone = rewardZone;

        AVAndroidInterface.UnityAds.ShowVideo(rewardZone);
#endif
    }

    public override bool VideoAvailable(RewardType rewardType)
    {
#if UNITY_ANDROID
        string rewardZone = string.Empty;
        switch(rewardType)
        {
            case RewardType.Coins:
                rewardZone = "animalfarmcoins";
                break;
            case RewardType.Gems:
                rewardZone = "animalfarmgems";
                break;
            case RewardType.Resurrection:
                rewardZone = "animalfarmreso";
                break;
        }
        return AVAndroidInterface.UnityAds.IsVideoAvailable(rewardZone);
#else
		return false;
#endif
    }
}
