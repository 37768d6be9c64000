// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy and
// coroutines. Only the members that the game calls, each doing the work the game relies on; the
// frame loop that drives them is EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)EngineHost.Clone(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)EngineHost.Clone(original, position, rotation);
        }

        // Destruction happens at the end of the frame (OnDisable, then OnDestroy).
        public static void Destroy(Object obj)
        {
            // Destroying a component here queues its whole GameObject for destruction, unlike the
            // engine, which removes and destroys only that component. Any Object that is neither a
            // GameObject nor a Component is ignored.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) EngineHost.destroyQueue.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // A child object sends its whole root hierarchy to the kept scene here, unlike the
            // engine, which applies this only to root objects and their components and warns
            // otherwise.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.sceneHandle = EngineHost.DontDestroyHandle;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal int sceneHandle;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name)
        {
            this.name = name;
            sceneHandle = EngineHost.activeScene;
            transform = new Transform();
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool IsPrefab { get { return transform.root.gameObject.sceneHandle == EngineHost.PrefabHandle; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            foreach (GameObject go in SelfAndDescendants())
            {
                if (!value) EngineHost.StopCoroutinesOf(go);
                foreach (Component c in go.components.ToArray()) EngineHost.Refresh(c);
            }
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.SelfAndDescendants())
                    yield return go;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.type) == null) AddComponent(req.type);
            if (type == typeof(RectTransform)) return ReplaceTransform();
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            EngineHost.Refresh(c);
            return c;
        }

        RectTransform ReplaceTransform()
        {
            var rect = new RectTransform();
            Transform old = transform;
            rect.localPosition = old.localPosition;
            rect.localRotation = old.localRotation;
            rect.localScale = old.localScale;
            rect.parentTransform = old.parentTransform;
            rect.children.AddRange(old.children);
            foreach (Transform child in old.children) child.parentTransform = rect;
            if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rect;
            components[components.IndexOf(old)] = rect;
            rect.gameObject = this;
            transform = rect;
            return rect;
        }

        internal Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        // Only objects that are active in the hierarchy are searched, as the engine does by default.
        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return SelfAndDescendants().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike the engine, which throws.
            return EngineHost.objects.FirstOrDefault(go => go.tag == tag && !go.IsPrefab && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

        // Engine components that change over time (sounds, particles) advance here once a frame.
        internal virtual void Tick(float unscaledDeltaTime) { }
        internal virtual void OnEngineDisable() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool live;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; EngineHost.Refresh(this); }
        }

        internal bool isActiveAndEnabled { get { return live; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)EngineHost.FindMessage(GetType(), methodName).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this)) c.done = true;
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.PendingInvoke { owner = this, method = methodName, due = Time.time + time, frame = Time.frameCount });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public enum Space { Self }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        // Setting the parent keeps the world position, as the engine does.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only world position and rotation are kept: localScale is left as it was, so
                // world scale changes under a scaled parent. The engine also keeps the world scale
                // as far as it can.
                Vector3 world = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                rotation = worldRotation;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
                point = t.localRotation * Vector3.Scale(t.localScale, point) + t.localPosition;
            return point;
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            var chain = new List<Transform>();
            for (Transform t = this; t != null; t = t.parentTransform) chain.Insert(0, t);
            foreach (Transform t in chain)
            {
                Vector3 p = Quaternion.Inverse(t.localRotation) * (point - t.localPosition);
                point = new Vector3(Divide(p.x, t.localScale.x), Divide(p.y, t.localScale.y), Divide(p.z, t.localScale.z));
            }
            return point;
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            localRotation = localRotation * Quaternion.Euler(eulerAngles);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            Rotate(eulerAngles, Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }
    }

    // Anchors are shares of the parent's rect (a root is the screen); offsets are the corners'
    // distances from them. The rect is in its own space, with the pivot at its centre.
    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin;
        public Vector2 offsetMax;

        public Rect rect
        {
            get
            {
                if (!(parentTransform is RectTransform parent)) return new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
                Rect around = parent.rect;
                float width = (anchorMax.x - anchorMin.x) * around.width + offsetMax.x - offsetMin.x;
                float height = (anchorMax.y - anchorMin.y) * around.height + offsetMax.y - offsetMin.y;
                return new Rect(-width / 2, -height / 2, width, height);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int waitFrame;
        internal int waitPhase;
        internal float waitUntil;
        internal bool done;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
