// Stand-in for UnityEngine.GameObject, Component and Behaviour (the Unity engine is not
// available here): components, activation with the Awake/OnEnable/OnDisable messages, tags and
// Find among the live objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_keep;       // DontDestroyOnLoad
        internal bool m_live;       // in the running world (not a clone under construction nor an asset)
        internal bool m_asset;      // registered with Resources as a prefab
        Transform m_transform;
        string m_name;

        /// <summary>
        /// The tag is a plain field that accepts any string, unlike Unity, where setting a tag that
        /// is not defined in the Tag Manager throws.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, true) { }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true)
        {
            foreach (var t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool live)
        {
            m_name = name;
            m_transform = rect ? new RectTransform() : new Transform();
            Attach(m_transform);
            if (live) EngineLoop.Adopt(this);
        }

        internal override string GetName() { return m_name; }
        internal override void SetName(string value) { m_name = value; }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || !m_live || m_destroyed) return false;
                var p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            EngineLoop.ActivationChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.m_go = this;
            if (c is Transform t && m_components.Count > 0)
            {
                // A RectTransform replaces the plain Transform, as in Unity.
                t.CopyPlacementFrom(m_transform);
                t.TakeHierarchyFrom(m_transform);
                m_components[0] = t;
                m_transform = t;
                return;
            }
            m_components.Add(c);
        }

        internal void Detach(Component c) { m_components.Remove(c); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_transform;
            if (componentType == typeof(RectTransform) && m_transform is RectTransform) return m_transform;
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour mb) EngineLoop.Register(mb);
            if (activeInHierarchy) EngineLoop.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (var c in m_components)
                if (!c.m_destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }

        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (var c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<Component>();
            Collect(this, typeof(T), includeInactive, list);
            return Cast<T>(list.ToArray());
        }

        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents(type));
            foreach (Transform child in go.transform) Collect(child.gameObject, type, includeInactive, list);
        }

        static T[] Cast<T>(Component[] items)
        {
            var result = new T[items.Length];
            for (int i = 0; i < items.Length; i++) result[i] = (T)(object)items[i];
            return result;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            foreach (var c in m_components.ToArray())
                if (c is MonoBehaviour mb) EngineLoop.Send(mb, methodName, value == null ? new object[0] : new[] { value });
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in EngineLoop.LiveObjects())
                {
                    if (go.transform.parent != null || go.name != rootName) continue;
                    var t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in EngineLoop.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// A tag that no live active object carries gives null. A tag that is not defined at all
        /// also gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in EngineLoop.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in EngineLoop.LiveObjects())
                if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform child in m_transform.ChildrenCopy())
                child.gameObject.DestroyNow();
            foreach (var c in m_components.ToArray())
                EngineLoop.Retire(c, wasActive);
            m_transform.SetParentRaw(null);
            EngineLoop.Forget(this);
            m_destroyed = true;
        }
    }

    public class Component : Object
    {
        internal GameObject m_go;

        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return m_go.transform; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }

        internal override string GetName() { return m_go != null ? m_go.name : ""; }
        internal override void SetName(string value) { if (m_go != null) m_go.name = value; }

        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_go.GetComponent(type); }
        public Component GetComponent(string type) { return m_go.GetComponent(type); }
        public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (this is Transform)
            {
                m_go.DestroyNow();
                return;
            }
            EngineLoop.Retire(this, m_go.activeInHierarchy);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb && mb.m_awoken && m_go.activeInHierarchy)
                    EngineLoop.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }

    }
}
