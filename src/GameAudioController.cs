using UnityEngine;

/// <summary>
/// Plays the menu sounds through the scene's audio source; silent while none is in the scene.
/// </summary>
public class GameAudioController : MonoBehaviour
{
    public AudioSource Source;
    public AudioClip MenuBack;
    public AudioClip BuyIAP;

    private static GameAudioController m_Instance;

    void Awake()
    {
        m_Instance = this;
    }

    public static void PlayMenuBack()
    {
        if (m_Instance != null)
            m_Instance.Source.PlayOneShot(m_Instance.MenuBack);
    }

    public static void PlayBuyIAP()
    {
        if (m_Instance != null)
            m_Instance.Source.PlayOneShot(m_Instance.BuyIAP);
    }
}
