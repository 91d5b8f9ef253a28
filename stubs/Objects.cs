// Stand-in for Unity's objects (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour with its messages and coroutines, Transform, ScriptableObject and the attributes that
// src/ uses, behaving as ../shared/unity-stand-in.md describes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Gives the bare name here, while Unity's ToString appends the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        /// <summary>
        /// Only a GameObject is queued here; a component or other object passed in is ignored,
        /// unlike Unity, which removes that component from its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.toDestroy.Add(go);
        }

        /// <summary>
        /// Only a GameObject is marked here; a component passed in is ignored, unlike Unity, which
        /// then keeps that component's GameObject across loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go) go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, so GetComponent<RectTransform>()
            // succeeds on any object, unlike Unity, where a new GameObject has a plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour b) b.Activate();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(value);
        }

        void Propagate(bool active)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
            {
                if (active) b.Activate();
                else b.Deactivate();
            }
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
        }

        /// <summary>What the engine delivers: trigger, particle and collision events, animation events, clicks.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= b.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
                    b.Call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal void Activate()
        {
            if (!awoken) { awoken = true; Call("Awake"); }
            if (enabled) Call("OnEnable");
        }

        internal void Deactivate()
        {
            if (awoken && enabled) Call("OnDisable");
            StopAllCoroutines();
        }

        internal void StopAllCoroutines()
        {
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
        }

        /// <summary>Calls the message by name, private ones too; one returning IEnumerator starts as a coroutine.</summary>
        internal bool Call(string message, object value = null)
        {
            var m = GetType().GetMethod(message, System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
                if (r is IEnumerator e) StartCoroutine(e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                Debug.LogError(ex.InnerException);
            }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { routine = routine, owner = this };
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in coroutines.Where(c => c.routine == routine).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        double resumeAt;
        long resumeFrame;
        Coroutine waitFor;

        internal bool Ready => (waitFor == null || waitFor.done) && Engine.frame >= resumeFrame && Engine.time + 1e-6 >= resumeAt;

        /// <summary>Runs to the next yield and notes what it waits for.</summary>
        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (done) return;
            if (!more) { done = true; owner.coroutines.Remove(this); return; }
            object y = routine.Current;
            resumeFrame = Engine.frame + 1;
            resumeAt = y is WaitForSeconds w ? Engine.time + w.seconds : 0;
            waitFor = y as Coroutine;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                for (Transform t = value; t != null; t = t.parent)
                    if (t == this) { Debug.LogError("Cannot make '" + gameObject.name + "' a child of itself"); return; }
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
    }

    public class RectTransform : Transform { }

    public enum Space { World, Self }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The range is dropped here, unlike Unity's RangeAttribute, which keeps min and max as
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { }
}
