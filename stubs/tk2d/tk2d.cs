// Replacement of 2D Toolkit (tk2d; outside code, not its source): the text mesh, sprite, UI button and
// scroll area that the game's menus call, written from their calls.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour { }

public class tk2dSprite : MonoBehaviour { }

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;
}

public class tk2dUIItem : MonoBehaviour
{
    public event System.Action OnClick;

    /// <summary>What a tap on the item does: the host calls it to click the button.</summary>
    public void SimulateClick()
    {
        if (OnClick != null)
            OnClick();
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public float ContentLength;
    /// <summary>Scroll position, 0 (top) to 1 (bottom).</summary>
    public float Value;

    public void SetScrollPercentWithoutEvent(float percent)
    {
        Value = Mathf.Clamp01(percent);
    }
}
