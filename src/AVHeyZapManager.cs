using UnityEngine;

public abstract class AVHeyZapManager : MonoBehaviour
{
    void Start()
    {
        OnStart();
    }

    public abstract void OnStart();

    public abstract void ShowVideo(RewardType rewardType);

    public abstract bool VideoAvailable();

    public abstract void ShowInterstitial();

    /// <summary>
    /// Called when a video has been watched (on Android the bridge sends it as a message).
    /// </summary>
    public void VideoComplete(string zone)
    {
        VideoRewardHelper.VideoComplete();
    }
}
