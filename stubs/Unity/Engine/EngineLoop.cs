// Stand-in only, not a Unity API: the frame loop that Unity's player would run. The program's host
// (example/) and the tests call Tick or Run; each frame runs scene loads, Start, FixedUpdate,
// Update, coroutines, Invoke, LateUpdate, OnGUI, end-of-frame coroutines, then the destroys due.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> sObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static event Action BeforeFrame;
        /// <summary>Runs after the Update messages; the plug-in stand-ins (tweens, timers) step here.</summary>
        internal static event Action AfterUpdate;
        /// <summary>Runs when Reset starts a new world; the plug-in stand-ins drop what they hold.</summary>
        internal static event Action Resetting;

        public const float DefaultDeltaTime = 1f / 60f;

        #region Frames
        /// <summary>Runs one frame of dt seconds (before Time.timeScale).</summary>
        public static void Tick(float dt = DefaultDeltaTime)
        {
            DestroyDue();   // what was destroyed between frames goes before this one starts
            Time.Advance(dt);
            BeforeFrame?.Invoke();

            foreach (var mb in Snapshot())
                if (!mb.m_started && Runs(mb))
                {
                    mb.m_started = true;
                    var r = Send(mb, "Start");
                    if (r is System.Collections.IEnumerator routine) mb.StartCoroutine(routine);
                }

            float frameTime = Time.time, frameDelta = Time.deltaTime;
            while (Time.fixedTime + Time.fixedDeltaTime <= frameTime + 1e-6f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var mb in Snapshot())
                    if (mb.m_started && Runs(mb)) Send(mb, "FixedUpdate");
            }
            Time.deltaTime = frameDelta;

            var behaviours = Snapshot();
            foreach (var mb in behaviours)
                if (mb.m_started && Runs(mb)) Send(mb, "Update");
            AfterUpdate?.Invoke();

            foreach (var mb in Snapshot())
                foreach (var co in mb.m_coroutines.ToArray())
                    if (co.Ready() && mb.m_go.activeInHierarchy) co.Step();

            foreach (var mb in Snapshot())
                foreach (var inv in mb.m_invokes.ToArray())
                {
                    if (inv.due > Time.time || mb.m_destroyed || !mb.m_go.activeInHierarchy) continue;
                    if (inv.repeat > 0) inv.due += inv.repeat;
                    else mb.m_invokes.Remove(inv);
                    Call(mb, inv.method, new object[0]);
                }

            foreach (var mb in Snapshot())
                if (mb.m_started && Runs(mb)) Send(mb, "LateUpdate");

            // Here OnGUI runs once a frame with no GUI events, while Unity calls it at least twice
            // a frame (layout, then repaint) and once more for each input event.
            foreach (var mb in Snapshot())
                if (Runs(mb)) Send(mb, "OnGUI");

            var endOfFrame = new List<Coroutine>();
            foreach (var mb in Snapshot())
                foreach (var co in mb.m_coroutines)
                    if (co.WaitsForEndOfFrame) endOfFrame.Add(co);
            foreach (var co in endOfFrame)
                if (!co.m_done) co.Step();

            DestroyDue();
        }

        static void DestroyDue()
        {
            foreach (var d in sDestroys.ToArray())
                if (d.Value <= Time.time)
                {
                    sDestroys.Remove(d);
                    d.Key.DestroyNow();
                }
        }

        /// <summary>Runs frames for the given seconds of game time; paced to the wall clock when realTime.</summary>
        public static void Run(float seconds, bool realTime = false, float dt = DefaultDeltaTime)
        {
            var clock = Stopwatch.StartNew();
            for (float t = 0; t < seconds; t += dt)
            {
                Tick(dt);
                if (realTime)
                {
                    int ahead = (int)((t + dt) * 1000 - clock.ElapsedMilliseconds);
                    if (ahead > 0) Thread.Sleep(ahead);
                }
            }
        }

        /// <summary>Runs frames until done() holds or the wall-clock timeout passes; false on timeout.</summary>
        public static bool RunUntil(Func<bool> done, float timeoutSeconds = 10f, float dt = DefaultDeltaTime)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Tick(dt);
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Sends a message (OnApplicationPause, OnApplicationFocus, ...) to every running behaviour.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in Snapshot())
                if (mb.m_awoken && !mb.m_destroyed && mb.m_go.activeInHierarchy) Send(mb, message, args);
        }

        /// <summary>Destroys every object, kept ones included, and starts the clock again: a new world.</summary>
        public static void Reset()
        {
            foreach (var go in sObjects.ToArray())
                if (!go.m_destroyed && go.transform.parent == null) go.DestroyNow();
            sObjects.Clear();
            sBehaviours.Clear();
            sDestroys.Clear();
            Time.Reset();
            SceneManagement.SceneManager.Reset();
            Resetting?.Invoke();
        }
        #endregion

        #region World
        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (var go in sObjects.ToArray())
                if (!go.m_destroyed) yield return go;
        }

        static MonoBehaviour[] Snapshot() { return sBehaviours.ToArray(); }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.m_awoken && mb.m_enabled && !mb.m_destroyed && mb.m_go.activeInHierarchy;
        }

        internal static void Register(MonoBehaviour mb) { sBehaviours.Add(mb); }

        /// <summary>Brings a new tree into the world and wakes its active components.</summary>
        internal static void Adopt(GameObject root)
        {
            var all = new List<GameObject>();
            Flatten(root, all);
            foreach (var go in all)
            {
                if (go.m_live) continue;
                go.m_live = true;
                sObjects.Add(go);
                foreach (var c in go.m_components)
                    if (c is MonoBehaviour mb && !sBehaviours.Contains(mb)) sBehaviours.Add(mb);
            }
            foreach (var go in all)
                if (go.activeInHierarchy)
                    foreach (var c in go.m_components.ToArray()) Wake(c);
        }

        /// <summary>Takes a registered prefab out of the world: it gets no messages and is not found.</summary>
        internal static void MakeAsset(GameObject root)
        {
            var all = new List<GameObject>();
            Flatten(root, all);
            foreach (var go in all)
            {
                go.m_asset = true;
                go.m_live = false;
                sObjects.Remove(go);
                foreach (var c in go.m_components)
                    if (c is MonoBehaviour mb) sBehaviours.Remove(mb);
            }
        }

        static void Flatten(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform) Flatten(child.gameObject, all);
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.m_destroyed) return;
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                Send(mb, "Awake");
            }
            if (mb.m_enabled && !mb.m_destroyed && mb.m_go.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject root, bool wasActive)
        {
            bool isActive = root.activeInHierarchy;
            if (wasActive == isActive || !root.m_live) return;
            var all = new List<GameObject>();
            Flatten(root, all);
            foreach (var go in all)
            {
                if (go != root && !go.m_activeSelf) continue;
                foreach (var c in go.m_components.ToArray())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (isActive) Wake(mb);
                    else
                    {
                        if (mb.m_enabled && mb.m_awoken) Send(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            sDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        /// <summary>Ends one component: OnDisable, OnDestroy, and it leaves its object.</summary>
        internal static void Retire(Component c, bool wasActive)
        {
            if (c.m_destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_awoken && wasActive && mb.m_enabled) Send(mb, "OnDisable");
                mb.StopAllCoroutines();
                mb.m_invokes.Clear();
                if (mb.m_awoken) Send(mb, "OnDestroy");
                sBehaviours.Remove(mb);
            }
            c.m_destroyed = true;
            if (!(c is Transform)) c.gameObject.Detach(c);
        }

        internal static void Forget(GameObject go) { sObjects.Remove(go); }

        /// <summary>Destroys the roots that are not kept with DontDestroyOnLoad (a scene load).</summary>
        internal static void DestroySceneObjects()
        {
            foreach (var go in sObjects.ToArray())
                if (!go.m_destroyed && go.transform.parent == null && !go.m_keep) go.DestroyNow();
        }
        #endregion

        #region Messages
        /// <summary>
        /// Calls a message on the most-derived method of that name (private ones included), with the
        /// arguments when it takes them, else without. Exceptions are logged, as Unity does.
        /// </summary>
        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), message, args.Length);
            if (m == null && args.Length > 0) { m = Find(mb.GetType(), message, 0); args = new object[0]; }
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static object Call(MonoBehaviour mb, string method, object[] args)
        {
            MethodInfo m = Find(mb.GetType(), method, args.Length);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + method + " couldn't be called.");
                return null;
            }
            return Send(mb, method, args);
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (sMethods.TryGetValue(key, out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.ContainsGenericParameters) { found = m; break; }
                if (found != null) break;
            }
            sMethods[key] = found;
            return found;
        }
        #endregion
    }
}
