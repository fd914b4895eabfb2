// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI. Controls get simple rects inside
// their window (one below the other, side by side in a horizontal group); nothing is drawn, but what the
// last frame showed is kept, so the host can click a control by its text, type into the focused field
// and print the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }
        /// <summary>
        /// Only the font and the normal text colour are copied, unlike Unity, whose copy
        /// constructor takes over every setting of the style.
        /// </summary>
        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
        internal float m_Width;
    }

    public class Event
    {
        static readonly Event s_Current = new Event();

        public Vector2 mousePosition;
        /// <summary>
        /// One Event object serves every call and only its mousePosition is ever set, unlike Unity,
        /// where Event.current is the event being handled.
        /// </summary>
        public static Event current { get { return s_Current; } }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        /// <summary>
        /// Nothing is dragged here, unlike Unity, where a drag on this part of the window moves it.
        /// </summary>
        public static void DragWindow(Rect position) { }
        public static bool Button(Rect position, string text) { return GUILayout.Record("button", text, position); }
        /// <summary>A label at a fixed rect: drawn over a layout label, so it is not listed again.</summary>
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class GUILayoutUtility
    {
        public static Rect GetLastRect() { return GUILayout.s_LastRect; }
    }

    public static class GUILayout
    {
        class Control
        {
            public string Kind, Text;
            public Rect Rect;
            public Color Color;
        }

        class Win
        {
            public int Id;
            public string Title;
            public Rect Rect;
            public readonly List<Control> Controls = new List<Control>();
        }

        class Group
        {
            public bool Horizontal;
            public float X, Y, W, CX, CY, MaxH;
        }

        const int ScreenId = -1;
        static readonly Vector2 Away = new Vector2(-10000, -10000);

        static List<Win> s_Drawn = new List<Win>(), s_Last = new List<Win>();
        static Win s_Current;
        static Stack<Group> s_Groups = new Stack<Group>();
        internal static Rect s_LastRect;
        static int s_FieldIndex;
        static readonly Dictionary<int, int> s_Order = new Dictionary<int, int>();
        static int s_OrderCount;

        static bool s_Clicking;
        static int s_TargetWindow;
        static Vector2 s_ClickPoint;
        static int s_FocusWindow = int.MinValue, s_FocusField;
        static string s_TypedText;

        public static GUILayoutOption Width(float width) { return new GUILayoutOption { m_Width = width }; }

        public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text)
        {
            var outer = s_Current;
            var outerGroups = s_Groups;
            var outerField = s_FieldIndex;
            if (!s_Last.Any(w => w.Id == id))
                s_Order[id] = ++s_OrderCount;
            s_Current = new Win { Id = id, Title = text, Rect = clientRect };
            s_Drawn.Add(s_Current);
            s_Groups = new Stack<Group>();
            s_Groups.Push(new Group { X = 4, Y = 22, W = clientRect.width - 8, CX = 4, CY = 22 });
            s_FieldIndex = 0;
            SetMouse(s_Current);
            try
            {
                func(id);
            }
            finally
            {
                s_Current = outer;
                s_Groups = outerGroups;
                s_FieldIndex = outerField;
                SetMouse(outer);
            }
            // The rect comes back as it was passed in, unlike Unity, where the result carries the
            // window's dragged or laid-out position and size.
            return clientRect;
        }

        public static void BeginArea(Rect screenRect)
        {
            s_Groups.Push(new Group { X = screenRect.x, Y = screenRect.y, W = screenRect.width, CX = screenRect.x, CY = screenRect.y });
        }

        public static void EndArea() { s_Groups.Pop(); }

        public static void BeginHorizontal()
        {
            var g = s_Groups.Peek();
            var x = g.Horizontal ? g.CX : g.X;
            s_Groups.Push(new Group { Horizontal = true, X = x, Y = g.Horizontal ? g.Y : g.CY, W = g.W, CX = x });
        }

        public static void EndHorizontal()
        {
            var h = s_Groups.Pop();
            Place(h.CX - h.X, h.MaxH);
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style)
        {
            var g = s_Groups.Peek();
            var y = g.Horizontal ? g.Y : g.CY;
            s_Groups.Push(new Group { X = (g.Horizontal ? g.CX : g.X) + 2, Y = y, W = g.W - 4, CY = y });
            // The scroll position comes back unchanged and the content is not clipped, unlike
            // Unity, where the view scrolls and the new position is returned.
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            var s = s_Groups.Pop();
            Place(s.W + 4, s.CY - s.Y + 2);
        }

        public static void Space(float pixels)
        {
            var g = s_Groups.Peek();
            if (g.Horizontal)
                g.CX += pixels;
            else
                g.CY += pixels;
        }

        public static bool Button(string text, params GUILayoutOption[] options) { return Record("button", text, Next(text, options)); }
        /// <summary>
        /// The style is ignored here, unlike Unity, which draws and sizes the button from it.
        /// </summary>
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Button(text, options); }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
        {
            return Record(value ? "toggle [x]" : "toggle [ ]", text, Next(text + "    ", options)) ? !value : value;
        }

        public static void Label(string text, params GUILayoutOption[] options) { Record("label", text, Next(text, options)); }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            Record(style == GUI.skin.label ? "label" : "styled label", text, Next(text, options));
        }

        public static string TextArea(string text, params GUILayoutOption[] options) { return Field(text, options); }
        public static string TextField(string text, params GUILayoutOption[] options) { return Field(text, options); }

        /// <summary>A click gives the field focus; typed text replaces its content once.</summary>
        static string Field(string text, GUILayoutOption[] options)
        {
            var index = s_FieldIndex++;
            if (Record("field", text, Next(text, options)))
            {
                s_FocusWindow = s_Current.Id;
                s_FocusField = index;
            }
            if (s_TypedText != null && s_FocusWindow == s_Current.Id && s_FocusField == index)
            {
                text = s_TypedText;
                s_TypedText = null;
                s_Current.Controls.Last().Text = text;
            }
            return text;
        }

        static Rect Next(string text, GUILayoutOption[] options)
        {
            var width = options.Select(o => o.m_Width).LastOrDefault(w => w > 0);
            if (width <= 0)
                width = s_Groups.Peek().Horizontal ? 8 * (text ?? string.Empty).Length + 16 : -1;
            // Every control is 20 high here, unlike Unity, which takes the height from the style
            // and the content.
            return Place(width, 20);
        }

        static Rect Place(float width, float height)
        {
            var g = s_Groups.Peek();
            Rect r;
            if (g.Horizontal)
            {
                r = new Rect(g.CX, g.Y, width, height);
                g.CX += width + 4;
                g.MaxH = Math.Max(g.MaxH, height);
            }
            else
            {
                r = new Rect(g.X, g.CY, width < 0 ? g.W : width, height);
                g.CY += height + 2;
            }
            return s_LastRect = r;
        }

        /// <summary>Keeps the control for the printed screen; true when this frame's click is on it.</summary>
        internal static bool Record(string kind, string text, Rect rect)
        {
            s_Current.Controls.Add(new Control { Kind = kind, Text = text, Rect = rect, Color = GUI.color });
            var hit = s_Clicking && rect.Contains(Event.current.mousePosition);
            if (hit && s_Current.Id != ScreenId)
                s_Order[s_Current.Id] = ++s_OrderCount;
            return hit;
        }

        static void SetMouse(Win w)
        {
            Event.current.mousePosition = s_Clicking && w != null && w.Id == s_TargetWindow
                ? new Vector2(s_ClickPoint.x - w.Rect.x, s_ClickPoint.y - w.Rect.y)
                : Away;
        }

        internal static void BeginFrame()
        {
            s_Drawn = new List<Win>();
            s_Current = new Win { Id = ScreenId, Title = "screen" };
            s_Drawn.Add(s_Current);
            s_Groups = new Stack<Group>();
            s_Groups.Push(new Group { W = Screen.width });
            s_FieldIndex = 0;
            GUI.color = Color.white;
            SetMouse(s_Current);
        }

        internal static void EndFrame()
        {
            s_Last = s_Drawn;
            s_Clicking = false;
        }

        internal static void Reset()
        {
            s_Last = new List<Win>();
            s_Order.Clear();
            s_Clicking = false;
            s_TypedText = null;
            s_FocusWindow = int.MinValue;
        }

        /// <summary>The last frame's windows, the one in front first, and the screen last.</summary>
        static IEnumerable<Win> Stacked()
        {
            return s_Last.Where(w => w.Id != ScreenId).OrderByDescending(w => s_Order[w.Id]).Concat(s_Last.Where(w => w.Id == ScreenId));
        }

        internal static bool Click(string text)
        {
            foreach (var w in Stacked())
            {
                var c = w.Controls.FirstOrDefault(x => x.Text == text);
                if (c == null)
                    continue;
                s_Clicking = true;
                s_TargetWindow = w.Id;
                s_ClickPoint = new Vector2(w.Rect.x + c.Rect.center.x, w.Rect.y + c.Rect.center.y);
                Input.PressMouse();
                return true;
            }
            return false;
        }

        internal static bool Type(string text)
        {
            var front = Stacked().FirstOrDefault(w => w.Controls.Any(c => c.Kind == "field"));
            if (front == null)
                return false;
            if (front.Id != s_FocusWindow || front.Controls.Count(c => c.Kind == "field") <= s_FocusField)
            {
                s_FocusWindow = front.Id;
                s_FocusField = 0;
            }
            s_TypedText = text;
            return true;
        }

        internal static string Look()
        {
            var sb = new StringBuilder();
            foreach (var w in s_Last.Where(x => x.Controls.Count > 0))
            {
                sb.AppendLine(w.Id == ScreenId ? "[screen]" : "[window: " + w.Title + "]");
                foreach (var c in w.Controls)
                    sb.AppendLine("  " + c.Kind + ColourName(c.Color) + ": " + c.Text);
            }
            return sb.ToString();
        }

        static string ColourName(Color c)
        {
            if (c.r == 1 && c.g == 1 && c.b == 1)
                return string.Empty;
            if (c.r == 1 && c.b < 0.1f && c.g > 0.5f)
                return " (yellow)";
            if (c.r == 1 && c.g == 0)
                return " (red)";
            return c.r == 0 && c.g == 0 && c.b == 0 ? " (black)" : " (" + c.r + "," + c.g + "," + c.b + ")";
        }
    }

    public static partial class Host
    {
        /// <summary>Clicks, in the next frame, the control the last frame showed with this text (the window in front first).</summary>
        public static bool Click(string text) { return GUILayout.Click(text); }

        /// <summary>Replaces, in the next frame, the text of the focused field of the front window (else its first field).</summary>
        public static bool Type(string text) { return GUILayout.Type(text); }

        /// <summary>The windows and controls the last frame showed.</summary>
        public static string Look() { return GUILayout.Look(); }
    }
}
