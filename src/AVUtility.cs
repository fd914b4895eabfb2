/*
 * Starts an NGUI scale tween towards a target scale with ease-in-out timing.
 */
using UnityEngine;

public class AVUtility
{
    public static void TweenScaleEaseInOut(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = TweenScale.Begin(go, duration, scale);
        tween.method = UITweener.Method.EaseInOut;
    }
}
