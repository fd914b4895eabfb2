/*
 * Window listing REMain.DebugLogs in a scroll view, one outlined label per entry, tinted by log
 * type.
 */
using System;
using UnityEngine;

namespace RunEdit
{
    public class DebugLogWindow : BaseWindow
    {
        private const int WindowWidth = 400;
        private const int WindowHeight = 400;

        public DebugLogWindow()
        {
            m_WindowName = "Logs";

            // Sits just right of the toolbox with its bottom edge on the screen's bottom edge.
            m_WindowRect = new Rect(RESettings.ToolboxWidth, Screen.height - WindowHeight, WindowWidth, WindowHeight);
            m_DragAreaRect = new Rect(0, 0, 375, 28);
            UpdateCloseButtonRect();
        }

        protected override void _DrawWindow(int index)
        {
            base._DrawWindow(index);

            m_ScrollVector = GUILayout.BeginScrollView(m_ScrollVector, GUI.skin.box);

            for (var i = 0; i < REMain.DebugLogs.Count; i++)
            {
                if (REMain.DebugLogs[i].LType == LogType.Warning)
                {
                    GUI.color = Color.yellow;
                }
                else if (REMain.DebugLogs[i].LType == LogType.Error || REMain.DebugLogs[i].LType == LogType.Exception)
                {
                    GUI.color = Color.red;
                }
                else
                {
                    GUI.color = Color.white;
                }

                // REUtility.Label restores GUI.color after its black outline, so the tint set
                // above reaches the text.
                REUtility.Label(REMain.DebugLogs[i].Message);
            }
            // Reset so controls drawn after the list are not tinted by the last entry's colour.
            GUI.color = Color.white;
            GUILayout.EndScrollView();
            m_ScrollViewRect = GUILayoutUtility.GetLastRect();
        }
    }
}
