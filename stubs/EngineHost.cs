// Stand-in for the Unity engine: the player loop. The host program (the example, or a test)
// registers one builder per build index, loads the first scene and runs frames; this class sends
// the engine's messages by name (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy,
// OnLevelWasLoaded), runs coroutines and Invoke calls, destroys objects at the end of the frame and
// swaps scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame advances time by exactly this step, unlike Unity, where a frame's length
        /// follows real time.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        internal const int DontDestroyHandle = -1;
        internal const int PrefabHandle = -2;

        internal struct PendingInvoke { public MonoBehaviour owner; public string method; public float due; public int frame; }
        struct Later { public float due; public Action action; }

        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<Later> laters = new List<Later>();
        static readonly Queue<(int index, AsyncOperation operation)> loads = new Queue<(int, AsyncOperation)>();
        static readonly List<AsyncOperation> finishAtEndOfFrame = new List<AsyncOperation>();
        internal static int activeScene;
        static int building;
        static int phase;
        static bool endOfFramePhase;

        public static bool QuitRequested { get; internal set; }

        internal static int SceneCount { get { return builders.Count; } }

        public static void RegisterScene(int buildIndex, Action build)
        {
            builders[buildIndex] = build;
        }

        // Prefabs live outside every scene and get no messages until they are instantiated.
        public static GameObject CreatePrefab(string name)
        {
            var go = new GameObject(name);
            go.sceneHandle = PrefabHandle;
            return go;
        }

        public static void LoadFirstScene(int buildIndex)
        {
            LoadNow(buildIndex);
        }

        public static IEnumerable<GameObject> RootObjects()
        {
            return objects.Where(go => go.transform.parent == null && !go.IsPrefab).ToArray();
        }

        public static void PressButton(string buttonName)
        {
            Input.pending.Add(buttonName);
        }

        public static void SetTouchCount(int count)
        {
            Input.touches = count;
        }

        public static void Run(float seconds)
        {
            // Seconds are rounded to whole frames, so 0.5 gives 30 frames and 0.01 gives 1. The
            // loop stops early once quitting is requested.
            int frames = Mathf.RoundToInt(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        // Leaving the game: every object is disabled and destroyed, and PlayerPrefs are written.
        public static void Shutdown()
        {
            foreach (GameObject go in RootObjects()) DestroyNow(go);
            PlayerPrefs.Save();
        }

        // Back to a state with no objects, no pending work and time at zero, for a test's next run.
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) DestroyNow(go);
            coroutines.Clear(); invokes.Clear(); laters.Clear(); loads.Clear(); destroyQueue.Clear();
            builders.Clear();
            Time.Reset();
            Input.touches = 0;
            Input.pending.Clear();
            Input.down.Clear();
            QuitRequested = false;
            activeScene = 0;
            Resetting?.Invoke();
        }

        internal static event Action Resetting;

        internal static void CallLater(float unscaledSeconds, Action action)
        {
            laters.Add(new Later { due = Time.realtimeSinceStartup + unscaledSeconds, action = action });
        }

        internal static void Load(int index, AsyncOperation operation)
        {
            loads.Enqueue((index, operation));
        }

        internal static void FinishAtEndOfFrame(AsyncOperation operation)
        {
            finishAtEndOfFrame.Add(operation);
        }

        public static void Frame()
        {
            Time.Advance(FrameTime);
            Input.BeginFrame();

            foreach (MonoBehaviour mb in LiveBehaviours().Where(b => !b.started))
            {
                if (!mb.live || mb.started) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }
            foreach (MonoBehaviour mb in LiveBehaviours()) if (mb.live && mb.started) Send(mb, "Update");

            foreach (PendingInvoke pending in invokes.ToArray())
            {
                if (pending.frame >= Time.frameCount || Time.time < pending.due - 0.0001f) continue;
                invokes.Remove(pending);
                if (pending.owner != null) Send(pending.owner, pending.method);
            }

            phase++;
            endOfFramePhase = false;
            ResumeReady();

            foreach (Later later in laters.ToArray())
            {
                if (Time.realtimeSinceStartup < later.due - 0.0001f) continue;
                laters.Remove(later);
                later.action();
            }

            foreach (MonoBehaviour mb in LiveBehaviours()) if (mb.live && mb.started) Send(mb, "LateUpdate");

            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.IsPrefab && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) c.Tick(Time.unscaledDeltaTime);

            phase++;
            endOfFramePhase = true;
            ResumeReady();

            foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            while (loads.Count > 0)
            {
                var load = loads.Dequeue();
                LoadNow(load.index);
                if (load.operation != null) load.operation.isDone = true;
            }
            foreach (AsyncOperation op in finishAtEndOfFrame) op.isDone = true;
            finishAtEndOfFrame.Clear();
            coroutines.RemoveAll(c => c.done);
        }

        // The loaded scene's scripts run before the ones kept across loads.
        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return objects.Where(go => !go.IsPrefab && go.activeInHierarchy)
                .OrderBy(go => go.transform.root.gameObject.sceneHandle == DontDestroyHandle ? 1 : 0)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToArray();
        }

        // Brings a component's messages up to date with its object's state: Awake the first time its
        // object is active, OnEnable / OnDisable as it becomes live or stops being live.
        internal static void Refresh(Component c)
        {
            if (building > 0 || c.destroyed || c.gameObject.destroyed || c.gameObject.IsPrefab) return;
            bool active = c.gameObject.activeInHierarchy;
            if (!(c is Behaviour b))
            {
                if (!active) c.OnEngineDisable();
                return;
            }
            if (active && !b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour) Send(b, "Awake");
            }
            bool shouldLive = b.enabled && c.gameObject.activeInHierarchy && !c.destroyed;
            if (shouldLive == b.live) return;
            b.live = shouldLive;
            if (!shouldLive) b.OnEngineDisable();
            if (b is MonoBehaviour) Send(b, shouldLive ? "OnEnable" : "OnDisable");
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            messages[(type, name)] = found;
            return found;
        }

        // Calls a message by name, at any access level; an exception is logged and the frame goes on.
        internal static object Send(Component target, string name, object argument = null)
        {
            MethodInfo method = FindMessage(target.GetType(), name);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        internal static void StopCoroutinesOf(GameObject go)
        {
            foreach (Coroutine c in coroutines) if (c.owner != null && c.owner.gameObject == go) c.done = true;
        }

        static void Resume(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    co.stack.Push(inner);
                    continue;
                }
                co.wait = top.Current;
                co.waitFrame = Time.frameCount;
                co.waitPhase = phase;
                if (co.wait is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
                return;
            }
        }

        static void ResumeReady()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner == null || !co.owner.gameObject.activeInHierarchy || !Ready(co)) continue;
                Resume(co);
            }
        }

        static bool Ready(Coroutine co)
        {
            if (co.wait is WaitForEndOfFrame) return endOfFramePhase && co.waitPhase < phase;
            if (endOfFramePhase || co.waitFrame >= Time.frameCount) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.time >= co.waitUntil - 0.0001f;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        internal static void DestroyNow(GameObject root)
        {
            if (root.destroyed) return;
            GameObject[] tree = root.SelfAndDescendants().ToArray();
            foreach (GameObject go in tree)
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                    if (b.live)
                    {
                        b.live = false;
                        b.OnEngineDisable();
                        if (b is MonoBehaviour) Send(b, "OnDisable");
                    }
            foreach (GameObject go in tree)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.awoken) Send(mb, "OnDestroy");
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            root.transform.parentTransform?.children.Remove(root.transform);
            foreach (Coroutine c in coroutines) if (c.owner != null && c.owner.destroyed) c.done = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void LoadNow(int index)
        {
            foreach (GameObject go in RootObjects().Where(g => g.sceneHandle == activeScene)) DestroyNow(go);
            foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            activeScene = index;
            Time.timeSinceLevelLoad = 0;
            building++;
            try { builders[index](); }
            finally { building--; }
            foreach (GameObject go in objects.Where(g => !g.IsPrefab).ToArray())
                foreach (Component c in go.components.ToArray()) Refresh(c);
            foreach (GameObject go in objects.Where(g => !g.IsPrefab && g.activeInHierarchy).ToArray())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.destroyed) Send(mb, "OnLevelWasLoaded", index);
        }

        // Instantiate: copies a whole object tree. Each component gets its serialized fields (public or
        // engine state), and references into the copied tree point at the copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            finally { building--; }
            copy.name = source.name + "(Clone)";
            copy.sceneHandle = activeScene;
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject go in copy.SelfAndDescendants().ToArray())
                foreach (Component c in go.components.ToArray()) Refresh(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            if (source.transform is RectTransform) go.AddComponent<RectTransform>();
            if (parent != null) { go.transform.parentTransform = parent; parent.children.Add(go.transform); }
            if (!source.activeSelf) go.SetActive(false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Component).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // For game classes only public fields are copied. Unlike Unity's Instantiate,
                    // a private field marked SerializeField keeps its initial value in the copy.
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (!engineType && !f.IsPublic)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
                return result;
            }
            // Any other value is copied as a reference, so a List or an array of non-Object values
            // is shared by the original and the copy. Unity's Instantiate gives the copy its own
            // serialized list or array.
            return value;
        }
    }
}
