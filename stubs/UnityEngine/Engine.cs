// Stand-in for Unity's player loop (not Unity). The host (example/) builds assets and scenes and
// calls Frame(); each frame is 0.02 s of game time and sends the messages in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const int StartPhase = 0, FixedPhase = 1, UpdatePhase = 2, NullPhase = 3, LatePhase = 4;
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        internal static readonly Dictionary<string, List<Object>> resources = new Dictionary<string, List<Object>>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static int phase, loading;

        /// <summary>While set, new GameObjects are assets: outside every scene and sent no messages.</summary>
        public static bool AssetMode;

        /// <summary>Files an asset under a Resources path, as a Resources folder would.</summary>
        public static void AddResource(string path, Object asset)
        {
            if (!resources.TryGetValue(path, out List<Object> list)) resources[path] = list = new List<Object>();
            list.Add(asset);
        }

        /// <summary>Forgets every object, asset, scene and setting, as a new run of the player.</summary>
        public static void Reset()
        {
            live.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            timedDestroys.Clear();
            resources.Clear();
            time = 0;
            Time.frameCount = 0;
            loading = 0;
            AssetMode = false;
            SceneManager.Reset();
            Application.quittingHandlers = null;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Screen.SetResolution(1920, 1080, true);
            Rendering.GraphicsSettings.renderPipelineAsset = null;
            NavMeshSurface.baked = false;
            Physics.touching.Clear();
        }

        public static void Frame()
        {
            Time.frameCount++;
            time += Time.deltaTime;
            phase = StartPhase;
            bool started;
            do
            {
                started = false;
                foreach (MonoBehaviour mb in Behaviours())
                    if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = started = true;
                        Send(mb, "Start");
                    }
            } while (started);
            // FixedUpdate, the physics step and the fixed-phase coroutines run exactly once per
            // Frame here, while Unity runs its fixed step zero or more times per frame, as elapsed
            // time and Time.fixedDeltaTime require.
            SendAll("FixedUpdate");
            Physics.Step();
            RunCoroutines(FixedPhase);
            phase = UpdatePhase;
            SendAll("Update");
            RunCoroutines(NullPhase);
            phase = LatePhase;
            foreach (Animator animator in Components<Animator>()) animator.Step();
            SendAll("LateUpdate");
            foreach (var timed in timedDestroys.ToArray())
                if (timed.at <= time + 1e-6)
                {
                    timedDestroys.Remove(timed);
                    Object.Destroy(timed.obj);
                }
            ProcessDestroys();
            SceneManager.LoadPending();
        }

        internal static List<T> Components<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in live.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            return found;
        }

        static List<MonoBehaviour> Behaviours() => Components<MonoBehaviour>();

        static void SendAll(string message)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Send(mb, message);
        }

        static void RunCoroutines(int at)
        {
            phase = at;
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (co.Ready(at)) co.Step();
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo method = Message(mb.GetType(), message);
            if (method is null) return;
            try
            {
                // The invoked method's return value is dropped, so a Start or other message
                // written as an IEnumerator never runs as a coroutine here, whereas Unity starts
                // such a Start as one.
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static MethodInfo Message(Type type, string message)
        {
            if (messages.TryGetValue((type, message), out MethodInfo found)) return found;
            for (Type t = type; found is null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
            return messages[(type, message)] = found;
        }

        internal static void Report(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        internal static void Report(string error) => Console.Error.WriteLine(error);

        internal static void Wake(GameObject go)
        {
            if (loading == 0 && !go.isAsset && !go.destroyed) WakeTree(go);
        }

        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    if (b is MonoBehaviour mb) Send(mb, "Awake");
                }
                if (b.enabled && !b.enabledSent && go.activeInHierarchy)
                {
                    b.enabledSent = true;
                    if (b is MonoBehaviour mb) Send(mb, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        static void SleepTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && b.enabledSent)
                {
                    b.enabledSent = false;
                    if (b is MonoBehaviour mb) Send(mb, "OnDisable");
                }
                foreach (Coroutine co in coroutines)
                    if (ReferenceEquals(co.owner, c)) co.done = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) SleepTree(child.gameObject);
        }

        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            if (loading > 0 || go.isAsset || go.destroyed || wasActive == go.activeInHierarchy) return;
            if (wasActive) SleepTree(go);
            else WakeTree(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (loading > 0 || b.gameObject.isAsset || !b.awoken || !b.gameObject.activeInHierarchy) return;
            if (b.enabled == b.enabledSent) return;
            b.enabledSent = b.enabled;
            if (b is MonoBehaviour mb) Send(mb, b.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in batch)
                {
                    if (obj is GameObject go) DestroyTree(go);
                    else if (obj is Component c && !c.destroyed)
                    {
                        Teardown(c);
                        c.gameObject.components.Remove(c);
                    }
                }
            }
        }

        internal static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            if (go.isAsset)
            {
                Report("Destroying assets is not permitted to avoid data loss: " + go.name);
                return;
            }
            foreach (Component c in go.components.ToArray()) Teardown(c);
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            go.destroyed = true;
            live.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        static void Teardown(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enabledSent) Send(mb, "OnDisable");
                if (mb.awoken) Send(mb, "OnDestroy");
                foreach (Coroutine co in coroutines)
                    if (ReferenceEquals(co.owner, mb)) co.done = true;
            }
            c.destroyed = true;
        }

        internal static T Clone<T>(T original, Transform parent, bool setPose, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            loading++;
            try
            {
                copy = CopyTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component c && !(c is Transform)) Serializer.Copy(c, pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (!(parent is null)) copy.transform.SetParent(parent, false);
                else
                {
                    copy.transform.localPosition = source.transform.position;
                    copy.transform.localRotation = source.transform.rotation;
                }
                if (setPose)
                {
                    copy.transform.position = position;
                    copy.transform.rotation = rotation;
                }
            }
            finally
            {
                loading--;
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.m_Active = source.m_Active;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1)) map[c] = go.Attach(c.GetType());
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }
    }
}
