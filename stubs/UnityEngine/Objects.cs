// Stand-in for the Unity engine (not Unity's code): objects, components and the transform tree,
// with Unity's lifecycle as the game's scripts rely on it (see Host for the frame that drives them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        string m_Name = string.Empty;
        internal bool m_Destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        /// <summary>
        /// Equals compares references only, so a destroyed object's Equals(null) is false here
        /// while == gives true; in Unity Equals follows the same null rule as ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Copies a GameObject with its children and components; given a component, returns the copy's.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var component = original as Component;
            var source = component != null ? component.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.transform.localPosition = source.transform.position;
            Host.ActivateTree(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? source.name + "(Clone)" : source.name, true);
            go.m_ActiveSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.m_Parent = parent;
            if (parent != null)
                parent.m_Children.Add(go.transform);
            else
                Host.Roots.Add(go);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.m_Components)
            {
                if (c is Transform)
                    continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.m_GameObject = go;
                go.m_Components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.m_Children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Copies what Unity serializes: public fields and [SerializeField] ones, with references into the copied tree redirected.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Values are copied as they are, so a list or array on the copy is the same instance
            // as on the original, and public fields Unity cannot serialize are copied too; Unity
            // duplicates serialized collections and leaves the rest at their defaults. The loop
            // stops below Behaviour, so the copy is enabled even if the original was disabled,
            // unlike Unity.
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)) && type.Assembly != typeof(Object).Assembly)
                        continue;
                    var value = field.GetValue(from);
                    var asObject = value as Object;
                    Object mapped;
                    if (!ReferenceEquals(asObject, null) && map.TryGetValue(asObject, out mapped))
                        value = mapped;
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
                Host.PendingDestroys.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
            if (go != null)
                go.transform.root.gameObject.m_KeepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_KeepOnLoad;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false)
        {
            Host.Roots.Add(this);
        }

        internal GameObject(string name, bool detached)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform { get { return m_Transform; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>The Unity 4 shortcut to the object's renderer.</summary>
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>Runs OnEnable or OnDisable down the tree where the change reaches.</summary>
        public void SetActive(bool value)
        {
            var was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy)
                Host.PropagateActive(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            component.m_GameObject = this;
            m_Components.Add(component);
            var behaviour = component as Behaviour;
            if (behaviour != null && activeInHierarchy)
                Host.Activate(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>This object's components and those of its active children.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            found.AddRange(go.m_Components.OfType<T>());
            foreach (var child in go.transform.m_Children)
                if (child.gameObject.m_ActiveSelf)
                    Collect(child.gameObject, found);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var received = false;
            foreach (var c in m_Components.OfType<MonoBehaviour>().ToList())
                received |= Host.Send(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool m_Awoken, m_EnableCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                if (value && m_Awoken && !m_EnableCalled && gameObject.activeInHierarchy)
                    Host.Activate(this);
                else if (!value && m_EnableCalled)
                    Host.Deactivate(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        /// <summary>Runs the routine up to its first yield at once; the frame resumes it. Refused on an inactive object.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_Routine = routine, m_Owner = this };
            Host.Step(co);
            if (!co.m_Done)
                Host.Coroutines.Add(co);
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in Host.Coroutines)
                if (co.m_Owner == this)
                    co.m_Done = true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position and scale, as in Unity.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                var position = this.position;
                var scale = lossyScale;
                var was = gameObject.activeInHierarchy;
                if (m_Parent != null)
                    m_Parent.m_Children.Remove(this);
                else
                    Host.Roots.Remove(gameObject);
                m_Parent = value;
                if (value != null)
                    value.m_Children.Add(this);
                else
                    Host.Roots.Add(gameObject);
                this.position = position;
                localScale = value == null ? scale : Divide(scale, value.lossyScale);
                if (was != gameObject.activeInHierarchy)
                    Host.PropagateActive(gameObject, !was);
            }
        }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public int childCount { get { return m_Children.Count; } }

        public Vector3 lossyScale { get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); } }

        public Vector3 position
        {
            // position and lossyScale ignore rotation, adding the scaled local offset to the
            // parent's position; Unity also rotates the offset by the parent's rotation.
            get { return m_Parent == null ? localPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition); }
            set { localPosition = m_Parent == null ? value : Divide(value - m_Parent.position, m_Parent.lossyScale); }
        }

        public Quaternion rotation
        {
            // Rotations combine by adding Euler angles, not by multiplying quaternions as in
            // Unity, which agrees with Unity for rotations about a single shared axis.
            get { return m_Parent == null ? localRotation : Quaternion.Euler(m_Parent.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = m_Parent == null ? value : Quaternion.Euler(value.eulerAngles - m_Parent.rotation.eulerAngles); }
        }

        /// <summary>
        /// Rotate adds to the local Euler angles, where Unity composes a rotation in local space,
        /// and Rotate(axis, angle) here scales the axis by the angle instead of rotating about it.
        /// </summary>
        public void Rotate(Vector3 eulerAngles) { localRotation.eulerAngles += eulerAngles; }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }

        public IEnumerator GetEnumerator() { return m_Children.ToList().GetEnumerator(); }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator m_Routine;
        internal MonoBehaviour m_Owner;
        internal object m_Wait;
        internal float m_ResumeTime;
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
