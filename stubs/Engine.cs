// Stand-in for the Unity engine's player loop and scene manager: what a host program (the example,
// the tests) calls to load scenes and run frames. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static GameObject mouseTarget;
        internal static double time;
        internal static int frameCount;
        internal static bool inFrame;
        internal static string[] scenes = new string[0];
        internal static int pendingLevel = -1;
        static Action<int> builder;

        class Routine { public MonoBehaviour owner; public IEnumerator it; public double resumeAt; public int frame; public bool endOfFrame; }

        /// <summary>
        /// Clears every object, save and setting, takes the scene names (a name's index is its
        /// place) and the scene builder, and builds scene <paramref name="level"/>.
        /// </summary>
        public static void Reset(string[] sceneNames, Action<int> sceneBuilder, int level = 0)
        {
            scene.Clear(); destroys.Clear(); routines.Clear(); contacts.Clear();
            mouseTarget = null; time = 0; pendingLevel = -1;
            Time.timeScale = 1f; AudioListener.pause = false;
            PlayerPrefs.DeleteAll(); Input.Clear();
            Application.quitRequested = false; Application.openedURL = null;
            Advertisements.Advertisement.isLoaded = true; Advertisements.Advertisement.shown.Clear();
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
            scenes = sceneNames; builder = sceneBuilder;
            Application.loadedLevel = level;
            builder?.Invoke(level);
        }

        /// <summary>An object outside the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            scene.Remove(g);
            return g;
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Wake(Live());
            foreach (var c in Live().Where(c => !c.started).ToList())
            {
                c.started = true;
                if (Call(c, "Start", null) is IEnumerator e) StartCoroutine((MonoBehaviour)c, e);
            }
            // Runs exactly once per frame with that frame's deltaTime. Unity instead runs
            // FixedUpdate on a fixed step, zero or more times per frame.
            Each("FixedUpdate");
            Physics2D();
            Mouse();
            Each("Update");
            Resume(false);
            Resume(true);
            foreach (var d in destroys.Where(d => d.at <= time).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            Input.Clear();
            if (pendingLevel >= 0) LoadPending();
            inFrame = false;
        }

        internal static IEnumerable<Component> Live()
        {
            return scene.SelectMany(g => g.components).Where(Alive);
        }

        /// <summary>Not being destroyed, on an active object that is not being destroyed.</summary>
        static bool Alive(Component c)
        {
            return !c.dying && !c.gameObject.dying && c.gameObject.activeSelf;
        }

        internal static void Wake(IEnumerable<Component> components)
        {
            var list = components.ToList();
            foreach (var c in list.Where(c => !c.awoken)) { c.awoken = true; Call(c, "Awake", null); }
            foreach (var c in list.Where(c => !c.enableCalled)) { c.enableCalled = true; Call(c, "OnEnable", null); }
        }

        static void Each(string method)
        {
            foreach (var c in Live().Where(c => c.started).ToList())
                if (Alive(c)) Call(c, method, null);
        }

        internal static object Call(Component c, string method, object arg)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        internal static void Send(GameObject g, string method, object arg)
        {
            foreach (var c in g.components.ToList())
                if (!c.dying) Call(c, method, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.it.MoveNext()) return false;
            r.frame = frameCount;
            r.endOfFrame = r.it.Current is WaitForEndOfFrame;
            r.resumeAt = time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner == null) { routines.Remove(r); continue; }
                if (r.endOfFrame != endOfFrame || (!endOfFrame && (r.frame == frameCount || r.resumeAt > time))) continue;
                if (!Step(r)) routines.Remove(r);
            }
        }

        /// <summary>Moves each body by its velocity, then sends OnTriggerEnter2D to both sides of each new overlap.</summary>
        static void Physics2D()
        {
            // Only velocity moves a body here; no gravity, drag or mass act. Unity's Rigidbody2D,
            // by contrast, falls under gravity by default.
            foreach (var rb in Live().OfType<Rigidbody2D>().ToList())
                rb.position = new Vector2(rb.position.x + rb.velocity.x * Time.deltaTime, rb.position.y + rb.velocity.y * Time.deltaTime);
            var cols = Live().OfType<Collider2D>().ToList();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) continue;
                    // Every overlap counts as a trigger, and a pair that separates is dropped with
                    // no OnTriggerExit2D. Unity sends OnCollisionEnter2D when neither collider is
                    // a trigger, and OnTriggerExit2D when a trigger pair separates.
                    if (!a.Holds(b.transform.position, b.radius)) contacts.Remove((a, b));
                    else if (contacts.Add((a, b)) && !a.dying && !b.dying)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
        }

        /// <summary>A press goes to the front (lowest z) object whose collider holds the mouse; the release to that same object.</summary>
        static void Mouse()
        {
            var cam = Camera.main;
            if (Input.mouseDown && cam != null)
            {
                Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
                mouseTarget = Live().OfType<Collider2D>().Where(c => c.Holds(p, 0))
                    .OrderBy(c => c.transform.position.z).FirstOrDefault()?.gameObject;
                if (mouseTarget != null) Send(mouseTarget, "OnMouseDown", null);
            }
            if (Input.mouseUp && mouseTarget != null)
            {
                Send(mouseTarget, "OnMouseUp", null);
                mouseTarget = null;
            }
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = o.dying = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                foreach (var k in g.components) k.destroyed = k.dying = true;
                scene.Remove(g);
            }
        }

        static void LoadPending()
        {
            foreach (var g in scene.Where(g => !g.kept).ToList()) Kill(g);
            Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            builder?.Invoke(Application.loadedLevel);
        }
    }
}
