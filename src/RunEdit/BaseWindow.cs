/*
 * Base for the editor's floating IMGUI windows: every constructed window adds itself to a shared
 * static list, and DrawAllWindows draws each open one with its list index as the GUILayout.Window
 * id. Subclasses set the name and the window, drag and close-button rects in their constructors,
 * and extend _DrawWindow and Open by calling the base versions first. Closing is queued on
 * REMain.PendingGUIOperations rather than applied at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RunEdit
{
    public class BaseWindow
    {
        protected const int CloseButtonWidth = 20;
        protected const int CloseButtonHeight = 20;

        /// <summary>
        /// Shared by all windows; null until the first window is built and again after
        /// DestroyAllWindows.
        /// </summary>
        private static List<BaseWindow> m_Windows;
        
        protected REMain m_MainInstance;

        protected string m_WindowName;
        protected int m_WindowIndex;
        
        protected Vector2 m_CurrentMousePos;

        protected Vector2 m_ScrollVector;
        protected Rect m_ScrollViewRect;

        protected Rect m_WindowRect;
        protected Rect m_DragAreaRect;
        protected Rect m_CloseButtonRect;

        protected bool m_IsOpen;


        public BaseWindow()
        {
            m_MainInstance = REMain.Instance;

            AddWindowToList(this);
        }

        private void _OnGUI(int index)
        {
            if (!m_IsOpen)
                return;
            
            // GUILayout.Window returns the rect after dragging, so storing it keeps the window
            // where the user moved it.
            m_WindowRect = GUILayout.Window(index, m_WindowRect, _DrawWindow, m_WindowName);
        }


        protected virtual void _DrawWindow(int index)
        {
            GUI.DragWindow(m_DragAreaRect);

            // Inside the window callback this position is relative to the window's top-left
            // corner.
            m_CurrentMousePos = Event.current.mousePosition;

            if (GUI.Button(m_CloseButtonRect, "X"))
            {
                _Close();
            }

            GUILayout.Space(8);
        }

        public virtual void Open()
        {
            m_IsOpen = true;
            
            // Check that the window hasn't opened off screen
            if (m_WindowRect.x < -m_WindowRect.width)
            {
                m_WindowRect.x = 0;
            }

            if (m_WindowRect.x >= Screen.width - 10)
            {
                m_WindowRect.x = Screen.width - m_WindowRect.width;
            }

            if (m_WindowRect.y < 0f)
            {
                m_WindowRect.y = 0f;
            }

            if (m_WindowRect.y >= Screen.height - 10)
            {
                m_WindowRect.y = Screen.height - m_WindowRect.height;
            }
        }

        protected void UpdateCloseButtonRect()
        {
            // Places the button 5 pixels in from the top-right corner, so a 400-wide window puts
            // it at x = 375; call it after m_WindowRect has its final width.
            m_CloseButtonRect = new Rect(m_WindowRect.width - CloseButtonWidth - 5, 5, CloseButtonWidth, CloseButtonHeight);
        }

        protected void _Close()
        {
            // m_IsOpen stays true until REMain runs the queued delegate.
            REMain.Instance.PendingGUIOperations.Add(delegate
            {
                m_IsOpen = false;
            });
        }

        protected virtual void OnScreenSizeChanged() { }

        protected virtual void OnRequiresRefresh() { }

        // Static functions
        private static void AddWindowToList(BaseWindow win)
        {
            if (m_Windows == null)
            {
                m_Windows = new List<BaseWindow>();
            }

            m_Windows.Add(win);
        }

        private static void RemoveWindowFromList(BaseWindow win)
        {
            if (m_Windows != null)
            {
                m_Windows.Remove(win);
            }
        }

        public static void DrawAllWindows()
        {
            if (m_Windows == null)
                return;

            // Ids come from list positions, so each window's id depends on the order windows were
            // created.
            for (var i = 0; i < m_Windows.Count; i++)
            {
                m_Windows[i]._OnGUI(i);
            }
        }

        public static void ReportResolutionChange()
        {
            if (m_Windows != null)
            {
                for (int i = 0; i < m_Windows.Count; i++)
                {
                    m_Windows[i].OnScreenSizeChanged();
                }
            }
        }

        public static void ReportRefreshRequired()
        {
            if (m_Windows != null)
            {
                foreach (var win in m_Windows)
                {
                    win.OnRequiresRefresh();
                }
            }
        }

        public static void DestroyAllWindows()
        {
            if (m_Windows != null)
            {
                m_Windows.Clear();
                m_Windows = null;
            }
        }

        /// <summary>
        /// Returns the first registered window of type T, or builds a new one, which registers
        /// itself through the constructor and starts closed.
        /// </summary>
        public static T GetWindow<T>() where T : BaseWindow, new()
        {
            if (m_Windows != null)
            {
                foreach (var win in m_Windows)
                {
                    if (win is T)
                        return (T) win;
                }
            }

            return new T();
        }
    }
}
