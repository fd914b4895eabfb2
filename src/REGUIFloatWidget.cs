using UnityEngine;

/// <summary>
/// A label and a text field holding a number. While the text is no number, the last number stands.
/// </summary>
public class REGUIFloatWidget
{
    private string m_Label;
    private string m_Text;
    private float m_Value;

    public REGUIFloatWidget(string label, float value)
    {
        m_Label = label;
        m_Value = value;
        m_Text = value.ToString();
    }

    public float OnDraw()
    {
        GUILayout.BeginHorizontal();
        REUtility.Label(m_Label);
        m_Text = GUILayout.TextField(m_Text);
        GUILayout.EndHorizontal();

        float value;
        if (float.TryParse(m_Text, out value))
        {
            m_Value = value;
        }
        return m_Value;
    }
}
