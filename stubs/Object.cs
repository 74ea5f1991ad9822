// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform): only what the game's scripts call, with
// Unity's documented behaviour. Engine.cs runs the frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed, dying;

        // Unity's null: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            // Gone at the end of the frame; from now on it gets no more calls.
            if (t <= 0f) obj.dying = true;
            Engine.destroys.Add((obj, Engine.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Live().OfType<T>().FirstOrDefault();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        /// <summary>
        /// Copies the object and each component with its fields; references to the original's own
        /// object or components point at the copy's. The copy wakes at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            var map = new Dictionary<object, object> { [original] = copy };
            foreach (var c in original.components)
            {
                // Every field is copied, private and unserialized ones included, and arrays or
                // lists stay shared with the original. Unity copies only serialized fields and
                // gives the copy its own arrays.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                k.awoken = k.enableCalled = k.started = k.dying = false;
                map[c] = k;
                copy.components.Add(k);
            }
            foreach (var k in copy.components)
                for (var t = k.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(k);
                        if (v != null && map.TryGetValue(v, out var mapped)) f.SetValue(k, mapped);
                    }
            copy.transform = (Transform)map[original.transform];
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy.components);
            return copy;
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active; } }

        /// <summary>Activating during a frame wakes the object at once (Awake, then OnEnable).</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!value) foreach (var c in components) c.enableCalled = false;
            else if (Engine.inFrame && Engine.scene.Contains(this)) Engine.Wake(components);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is RectTransform r)
            {
                r.position = transform.position; r.rotation = transform.rotation; r.localScale = transform.localScale;
                components.Remove(transform);
                transform = r;
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        /// <summary>
        /// Searches only the object itself, as the stub has no hierarchy. Unity's version also
        /// searches the object's children.
        /// </summary>
        public T GetComponentInChildren<T>() { return GetComponent<T>(); }

        /// <summary>Calls the method, whatever its visibility, on each component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            Engine.Send(this, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never defined gives an empty array here. Unity throws an exception
            // for an undefined tag.
            return Engine.scene.Where(g => g.active && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, enableCalled, started;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named IEnumerator method as a coroutine, at once up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            Engine.StartCoroutine(this, (System.Collections.IEnumerator)Engine.Call(this, methodName, null));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
    }
}
