// Stand-in for UnityEngine.Object (the Unity engine is not available here): names, Unity's
// "a destroyed object equals null", Destroy at the end of the frame, DontDestroyOnLoad and
// Instantiate, which clones a GameObject tree with its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int sNextId;
        readonly int m_id = ++sNextId;
        string m_name = "";
        internal bool m_destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value; }

        public int GetInstanceID() { return m_id; }

        /// <summary>Called once by Destroy/DestroyImmediate; subclasses release what they hold.</summary>
        internal virtual void DestroyNow() { m_destroyed = true; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // The allowDestroyingAssets flag is ignored, so any object is destroyed here, unlike
            // Unity, which refuses to destroy an asset with DestroyImmediate unless this flag is
            // true.
            if (!IsNull(obj)) obj.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineLoop.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (typeof(GameObject) == typeof(T)) return go as T;
                var c = go.GetComponent(typeof(T)) as T;
                if (c != null) return c;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in EngineLoop.LiveObjects())
                if (go.activeInHierarchy)
                    foreach (var c in go.GetComponents(typeof(T))) list.Add((T)(object)c);
            return list.ToArray();
        }

        #region Instantiate
        public static Object Instantiate(Object original) { return Clone(original, null, false, null); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Clone(original, parent, instantiateInWorldSpace, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Clone(original, parent, true, t => { t.position = position; t.rotation = rotation; });
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation, parent);
        }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Action<Transform> place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // MemberwiseClone also copies the readonly id field, so the copy gives the
                // original's GetInstanceID and hash code, where in Unity every clone gets an
                // instance ID of its own.
                var copy = (Object)original.MemberwiseClone();
                copy.m_name = original.name + "(Clone)";
                return copy;
            }

            // Build the whole tree first, without life cycle, then copy the fields with references
            // into the tree pointed at the clones, then wake the clone up.
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, (Component)pair.Value, map);
            foreach (var pair in map)
                if (pair.Key is Transform t)
                {
                    var ct = (Transform)pair.Value;
                    ct.CopyPlacementFrom(t);
                }
            if (parent != null) clone.transform.SetParent(parent, worldPositionStays && place == null);
            if (place != null) place(clone.transform);
            EngineLoop.Adopt(clone);
            return original is Component ? map[original] : clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform, false);
            go.m_activeSelf = source.activeSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.m_components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        /// <summary>Copies the fields Unity serializes (public ones and [SerializeField] ones).</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !Serialized(f.FieldType)) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    // A field holding an object of a [Serializable] class is set to that same
                    // instance, so the clone and the original share it, unlike Unity, which copies
                    // such objects by value; only lists and arrays get new containers through
                    // Remap.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (from is Behaviour b) ((Behaviour)to).m_enabled = b.m_enabled;
        }

        static bool Serialized(Type t)
        {
            if (t.IsArray) return Serialized(t.GetElementType());
            // Nested types such as List<List<int>> or int[][] pass this check and are copied,
            // though Unity does not serialize such types.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Namespace == "UnityEngine") || (t.IsSerializable && !t.IsGenericType);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : value;
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
        #endregion
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
