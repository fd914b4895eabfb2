// Replacement of NGUI (outside code, not its source): the widgets, NGUITools.SetActive and the scale
// tween that the game's screens call, written from their calls.
using UnityEngine;

public class UISprite : MonoBehaviour { }

public class UIFilledSprite : UISprite
{
    public float fillAmount = 1f;
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }

    public Method method = Method.Linear;
    public float duration = 1f;

    float m_Elapsed;

    protected void Restart()
    {
        m_Elapsed = 0f;
        enabled = true;
    }

    void Update()
    {
        m_Elapsed += Time.deltaTime;
        var t = Mathf.Clamp01(m_Elapsed / duration);
        const float TwoPi = 6.2831853f;
        OnUpdate(method == Method.EaseInOut ? t - Mathf.Sin(t * TwoPi) / TwoPi : t);
        if (t >= 1f)
            enabled = false;
    }

    protected abstract void OnUpdate(float factor);
}

/// <summary>Tweens the object's localScale from where it is to the target over the duration.</summary>
public class TweenScale : UITweener
{
    public Vector3 from, to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        var tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.Restart();
        return tween;
    }

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}
