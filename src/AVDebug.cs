/*
 * Passes a message straight to Unity's Debug.Log.
 */
using UnityEngine;

public class AVDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
