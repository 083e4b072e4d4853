// Plain stand-in for the Unity engine: the host's side. It holds the scene, sends the messages
// Unity sends (found by name, by reflection) and runs one frame per Step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every created object in one list and runs them frame by frame: Step awakens new
    /// behaviours, starts them, moves bodies, finds overlapping collider pairs, pushes Dynamic
    /// bodies out of solid boxes, sends contact messages, calls Update and then carries out the
    /// destroys that have come due. Messages are found by name through reflection and cached per
    /// type and name. Prefabs stay in the list but are left out of Live, so they are never started,
    /// updated or touched.
    /// </summary>
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static int Frame { get; private set; }

        internal static void Register(GameObject g) => objects.Add(g);

        /// <summary>The live objects of the scene: active, not destroyed, not prefabs.</summary>
        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.isAsset && g.activeInHierarchy).ToList();

        /// <summary>Empties the scene and puts time, input and the recorded calls back.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            touching.Clear();
            Frame = 0;
            Time.Reset();
            Input.Reset();
            SceneManager.lastLoaded = null;
            Application.quitCalled = false;
            Application.lastURL = null;
            Random.InitState(0);
        }

        /// <summary>Marks an object and its children as a prefab: never updated, found or touched.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.isAsset = true;
            foreach (Transform child in g.transform.children) Prefab(child.gameObject);
            return g;
        }

        /// <summary>Awake for every component of active scene objects that has not had it (after wiring).</summary>
        public static void AwakeAll()
        {
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null) AwakeTree(g);
        }

        internal static void AwakeTree(GameObject g)
        {
            if (g.isAsset || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Transform child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        /// <summary>One frame: Start, physics (gravity, moves, push-outs, contacts), Update (newest object first), pending destroys, key states.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                AwakeAll();
                Time.Advance();
                foreach (MonoBehaviour b in Behaviours())
                    if (!b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                Physics();
                foreach (MonoBehaviour b in Behaviours())
                    if (b.started && b.gameObject.activeInHierarchy && b.enabled && !b.destroyed) Send(b, "Update");
                EndOfFrame();
                Input.EndFrame();
                Frame++;
            }
        }

        // Newest object first, as the scripts assume.
        static List<MonoBehaviour> Behaviours() =>
            Live().Reverse().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken && b.enabled && !b.destroyed).ToList();

        static void Physics()
        {
            foreach (Rigidbody2D body in Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null && r.bodyType != RigidbodyType2D.Static))
            {
                // Gravity and motion are stepped once per frame with that frame's deltaTime, not
                // on Unity's fixed physics step.
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }

            List<Collider2D> colliders = Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping enabled colliders form a pair here with no Rigidbody2D
                    // needed, unlike Unity, where a contact needs a Rigidbody2D on at least one
                    // side.
                    if (a.gameObject == b.gameObject || SameBody(a, b) || !a.bounds.Overlaps(b.bounds)) continue;
                    now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                PushOut(a, b);
                PushOut(b, a);
            }
            foreach (var (a, b) in now)
                Contact(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b))) Contact(a, b, "Exit");
            touching = now;
        }

        static Rigidbody2D DynamicBody(Collider2D c)
        {
            Rigidbody2D body = c.GetComponentInParent<Rigidbody2D>();
            return body != null && body.bodyType == RigidbodyType2D.Dynamic ? body : null;
        }

        // A Dynamic body's solid box is pushed out of a solid box with no Dynamic body along the
        // axis of least overlap, its velocity on that axis zeroed: it lands and stands.
        static void PushOut(Collider2D a, Collider2D b)
        {
            Rigidbody2D body = DynamicBody(a);
            if (body == null || a.isTrigger || b.isTrigger || DynamicBody(b) != null) return;
            Bounds p = a.bounds, q = b.bounds;
            if (!p.Overlaps(q)) return;
            float x = Math.Min(p.max.x, q.max.x) - Math.Max(p.min.x, q.min.x), y = Math.Min(p.max.y, q.max.y) - Math.Max(p.min.y, q.min.y);
            if (x < y)
            {
                body.transform.position += new Vector3(p.center.x < q.center.x ? -x : x, 0, 0);
                body.velocity.x = 0;
            }
            else
            {
                body.transform.position += new Vector3(0, p.center.y < q.center.y ? -y : y, 0);
                body.velocity.y = 0;
            }
        }

        static bool SameBody(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.GetComponentInParent<Rigidbody2D>();
            return ra != null && ra == b.GetComponentInParent<Rigidbody2D>();
        }

        static void Contact(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            if (trigger)
            {
                SendAll(a.gameObject, "OnTrigger" + phase + "2D", b);
                SendAll(b.gameObject, "OnTrigger" + phase + "2D", a);
            }
            else
            {
                SendAll(a.gameObject, "OnCollision" + phase + "2D", new Collision2D(b));
                SendAll(b.gameObject, "OnCollision" + phase + "2D", new Collision2D(a));
            }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            if (g.destroyed) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && !b.destroyed) Send(b, message, arg);
        }

        /// <summary>Calls a message (or any method) by name on a behaviour, as Unity does; an exception is logged and the frame goes on.</summary>
        public static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m == null) return;
            object[] actual = m.GetParameters().Length == 0 ? null : args;
            try
            {
                m.Invoke(b, actual);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Console.Error.WriteLine($"{b.GetType().Name}.{message}: {inner.GetType().Name}: {inner.Message} {inner.StackTrace?.Split('\n')[0].Trim()}");
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            destroys.Add((obj, Time.time + t));
        }

        static void EndOfFrame()
        {
            var due = destroys.Where(d => d.due <= Time.time + 1e-5f).ToList();
            destroys.RemoveAll(d => d.due <= Time.time + 1e-5f);
            foreach (var (obj, _) in due)
            {
                if (obj is GameObject g) Remove(g);
                else if (obj is Component c && !(c is Transform))
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
        }

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            objects.Remove(g);
        }
    }
}
