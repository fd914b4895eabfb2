using System;
using UnityEngine;

/// <summary>
/// Raises onTouchUpInside when the button gets the OnClick message.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
    public event BtnEventHandle onTouchUpInside;

    void OnClick()
    {
        if (onTouchUpInside != null)
            onTouchUpInside(this, EventArgs.Empty);
    }
}
