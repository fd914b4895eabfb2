using UnityEngine;

public abstract class AVUnityAdsManager : MonoBehaviour
{
    /// <summary>
    /// The zone of the video last shown.
    /// </summary>
    protected string m_lastZone = string.Empty;

    void Start()
    {
        OnStart();
    }

    public abstract void OnStart();

    public abstract void ShowVideo(RewardType rewardType);

    public abstract bool VideoAvailable(RewardType rewardType);

    /// <summary>
    /// Called when a video has been watched (on Android the bridge sends it as a message).
    /// </summary>
    public void VideoComplete(string zone)
    {
        VideoRewardHelper.VideoComplete();
    }
}
