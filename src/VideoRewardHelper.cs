using System;

/// <summary>
/// Remembers the reward a rewarded video was asked for, and hands it on once the video is watched.
/// </summary>
public static class VideoRewardHelper
{
    public static RewardType lastVideoRewardType;

    public static event Action<RewardType> OnVideoRewarded;

    public static void VideoComplete()
    {
        if (OnVideoRewarded != null)
            OnVideoRewarded(lastVideoRewardType);
    }
}
