// Stand-in for the Unity engine (not Unity's code): the frame loop, messages, coroutines, scenes and
// the static services (Application, Time, Screen, Debug, PlayerPrefs, Input). Host is not a Unity class:
// it is the part a host program calls to load scenes, run frames and give input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Assert is missing here, so Warning, Log and Exception have lower numbers than in Unity,
    /// whose order is Error, Assert, Warning, Log, Exception.
    /// </summary>
    public enum LogType { Error, Warning, Log, Exception }
    /// <summary>
    /// Only Low and Normal exist here; Unity also has BelowNormal and High.
    /// </summary>
    public enum ThreadPriority { Low, Normal }
    public enum KeyCode { Escape, LeftShift, RightShift, LeftControl, RightControl, LeftCommand, RightCommand }

    public static partial class Host
    {
        /// <summary>The scene builders by name: each makes the objects a scene file would hold.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Every line the engine printed (logs, opened URLs).</summary>
        public static readonly List<string> Printed = new List<string>();

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Object> PendingDestroys = new List<Object>();
        static readonly List<Behaviour> s_PendingActivations = new List<Behaviour>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static bool s_Building;
        static string s_PendingScene;

        /// <summary>Drops every object and all state, then loads the scene.</summary>
        public static void Start(string scene)
        {
            foreach (var go in Roots.ToList())
                DestroyNow(go);
            Coroutines.Clear();
            PendingDestroys.Clear();
            s_PendingScene = null;
            Time.time = 0;
            PlayerPrefs.s_Values.Clear();
            Input.EndFrame();
            GUILayout.Reset();
            Application.s_LogCallback = null;
            Printed.Clear();
            LoadNow(scene);
        }

        public static void Print(string line)
        {
            Printed.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Every GameObject, active or not.</summary>
        public static List<GameObject> AllGameObjects()
        {
            var all = new List<GameObject>();
            foreach (var root in Roots.ToList())
                AddTree(root.transform, all);
            return all;
        }

        static void AddTree(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (var child in t.m_Children)
                AddTree(child, all);
        }

        public static void Wait(float seconds)
        {
            for (var i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                Frame();
        }

        /// <summary>One frame: Start, Update, coroutines, OnGUI, end of frame, destroys, scene change.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var behaviours = Live();
            foreach (var b in behaviours)
            {
                if (!b.m_Started && IsLive(b))
                {
                    b.m_Started = true;
                    Send(b, "Start", null);
                }
            }
            foreach (var b in behaviours)
                if (IsLive(b))
                    Send(b, "Update", null);
            Resume(false);
            GUILayout.BeginFrame();
            foreach (var b in Live())
                if (IsLive(b))
                    Send(b, "OnGUI", null);
            GUILayout.EndFrame();
            Resume(true);
            foreach (var obj in PendingDestroys.ToList())
                DestroyNow(obj);
            PendingDestroys.Clear();
            if (s_PendingScene != null)
            {
                var scene = s_PendingScene;
                s_PendingScene = null;
                LoadNow(scene);
            }
            Input.EndFrame();
        }

        /// <summary>Sends OnApplicationPause or OnApplicationQuit (with its argument) to every live script.</summary>
        public static void Broadcast(string message, object value = null)
        {
            foreach (var b in Live())
                Send(b, message, value);
        }

        /// <summary>Quits as the engine does: OnApplicationQuit to every live script, then every object is destroyed.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            foreach (var go in Roots.ToList())
                DestroyNow(go);
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var root in Roots.ToList())
                if (root.activeSelf)
                    list.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
            return list;
        }

        static bool IsLive(Behaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void RequestScene(string name)
        {
            s_PendingScene = name;
        }

        static void LoadNow(string name)
        {
            foreach (var go in Roots.ToList())
                if (!go.m_KeepOnLoad)
                    DestroyNow(go);
            Action build;
            if (!Scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
                return;
            }
            Application.loadedLevelName = name;
            Print("Scene: " + name);
            s_Building = true;
            try
            {
                build();
            }
            finally
            {
                s_Building = false;
            }
            var pending = s_PendingActivations.ToList();
            s_PendingActivations.Clear();
            foreach (var b in pending)
                if (b && !b.m_EnableCalled && b.gameObject.activeInHierarchy)
                    Activate(b);
        }

        /// <summary>Awake (once) and OnEnable; while a scene is built they wait until it is whole.</summary>
        internal static void Activate(Behaviour b)
        {
            if (s_Building)
            {
                s_PendingActivations.Add(b);
                return;
            }
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake", null);
            }
            if (b.enabled && !b.m_EnableCalled && b)
            {
                b.m_EnableCalled = true;
                Send(b, "OnEnable", null);
            }
        }

        internal static void Deactivate(Behaviour b)
        {
            if (!b.m_EnableCalled)
                return;
            b.m_EnableCalled = false;
            Send(b, "OnDisable", null);
        }

        internal static void ActivateTree(GameObject go)
        {
            if (go.activeInHierarchy)
                PropagateActive(go, true);
        }

        /// <summary>Deactivating an object also stops its coroutines, as in Unity.</summary>
        internal static void PropagateActive(GameObject go, bool active)
        {
            foreach (var b in go.m_Components.OfType<Behaviour>().ToList())
            {
                if (active)
                {
                    Activate(b);
                }
                else
                {
                    Deactivate(b);
                    if (b is MonoBehaviour)
                        ((MonoBehaviour)b).StopAllCoroutines();
                }
            }
            foreach (var child in go.transform.m_Children.ToList())
                if (child.gameObject.m_ActiveSelf)
                    PropagateActive(child.gameObject, active);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj)
                return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = (Component)obj;
                if (c is Behaviour)
                    Deactivate((Behaviour)c);
                // A destroyed component gets OnDestroy here even if Awake never ran, unlike Unity,
                // which sends OnDestroy only to scripts whose object was once active.
                Send(c, "OnDestroy", null);
                c.gameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            if (go.activeInHierarchy)
                PropagateActive(go, false);
            DestroyTree(go);
            if (go.transform.m_Parent != null)
                go.transform.m_Parent.m_Children.Remove(go.transform);
            else
                Roots.Remove(go);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.m_Children.ToList())
                DestroyTree(child.gameObject);
            foreach (var c in go.m_Components.ToList())
            {
                if (c is MonoBehaviour)
                {
                    ((MonoBehaviour)c).StopAllCoroutines();
                    if (((MonoBehaviour)c).m_Awoken)
                        Send(c, "OnDestroy", null);
                }
                c.m_Destroyed = true;
            }
            go.m_Destroyed = true;
        }

        /// <summary>Calls a method by name, of any visibility, on the script; false when it has none.</summary>
        internal static bool Send(Component target, string methodName, object value)
        {
            if (!(target is MonoBehaviour))
                return false;
            var key = target.GetType().FullName + "." + methodName;
            MethodInfo method;
            if (!s_Methods.TryGetValue(key, out method))
            {
                for (var type = target.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                s_Methods[key] = method;
            }
            if (method == null)
                return false;
            try
            {
                var result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator)
                    ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
            }
            return true;
        }

        internal static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                co.m_Done = true;
                return;
            }
            co.m_Wait = co.m_Routine.Current;
            if (co.m_Wait is WaitForSeconds)
                co.m_ResumeTime = Time.time + ((WaitForSeconds)co.m_Wait).m_Seconds;
        }

        /// <summary>Resumes the coroutines whose wait is over: after Update, or at the end of the frame.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (var co in Coroutines.ToList())
            {
                if (co.m_Done || !co.m_Owner || (co.m_Wait is WaitForEndOfFrame) != endOfFrame)
                    continue;
                var wait = co.m_Wait;
                if (wait is WaitForSeconds && Time.time < co.m_ResumeTime - 1e-4f)
                    continue;
                if (wait is Coroutine && !((Coroutine)wait).m_Done)
                    continue;
                Step(co);
            }
            Coroutines.RemoveAll(co => co.m_Done || !co.m_Owner);
        }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// progress is never set, so it stays 0, unlike Unity, where it rises while the level
        /// loads.
        /// </summary>
        public float progress;
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback s_LogCallback;

        /// <summary>
        /// Setting targetFrameRate has no effect here; in Unity it caps the frame rate.
        /// </summary>
        public static int targetFrameRate = -1;
        public static ThreadPriority backgroundLoadingPriority = ThreadPriority.Normal;
        public static string loadedLevelName = string.Empty;
        /// <summary>Where the game keeps its files; the host may point it elsewhere.</summary>
        public static string persistentDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game");

        public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; }

        /// <summary>Loads at the end of this frame: what is not kept is destroyed, then the scene's builder runs.</summary>
        public static void LoadLevel(string name) { Host.RequestScene(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Host.RequestScene(name);
            return new AsyncOperation();
        }

        /// <summary>
        /// Only prints the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("OpenURL: " + url); }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed 1/60 s, so time rises by that step each Frame, unlike Unity, where
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public const float deltaTime = 1f / 60f;
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720; in Unity these report the real screen or window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message, LogType.Exception, e.StackTrace); }

        static void Write(object message, LogType type, string stackTrace = "")
        {
            var text = message == null ? "Null" : message.ToString();
            Host.Print(type == LogType.Log ? text : type + ": " + text);
            if (Application.s_LogCallback != null)
                Application.s_LogCallback(text, stackTrace, type);
        }
    }

    /// <summary>Kept for the run of the process.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only int values are stored here; Unity also stores floats and strings.
        /// </summary>
        internal static readonly Dictionary<string, int> s_Values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return s_Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { s_Values[key] = value; }
        /// <summary>
        /// Save does nothing here; Unity writes the values to disk.
        /// </summary>
        public static void Save() { }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static bool s_MouseDown;

        /// <summary>
        /// GetKey and GetKeyDown give the same answer: a pressed key counts only until
        /// Input.EndFrame clears it, whereas in Unity GetKey stays true while the key is held and
        /// GetKeyDown only in its first frame.
        /// </summary>
        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Held.Contains(key); }
        /// <summary>
        /// Only button 0 can report a press; Unity reports the left, right and middle buttons (0,
        /// 1, 2).
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }

        /// <summary>The host presses a key: down and held until the end of the next frame.</summary>
        public static void PressKey(KeyCode key) { s_Held.Add(key); }

        internal static void PressMouse() { s_MouseDown = true; }

        internal static void EndFrame()
        {
            s_Held.Clear();
            s_MouseDown = false;
        }
    }

    /// <summary>
    /// Empty here; Unity's Touch carries position, phase and finger id.
    /// </summary>
    public struct Touch { }
}
