using UnityEngine;

/// <summary>
/// The factors that scale art made for a 650x570 screen to the real screen's width or height.
/// </summary>
public class DrawingSettings
{
    public static float WidthMultiplier = 1f;
    public static float HeightMultiplier = 1f;

    public static void DetectDimensions()
    {
        WidthMultiplier = Screen.width / 650f;
        HeightMultiplier = Screen.height / 570f;
    }
}
