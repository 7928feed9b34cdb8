// Stand-in of the Unity engine, not the engine: the host's side (stepping the frame loop, input, the
// pointer, the screen's size, what OnGUI drew, the loaded scene) and the frame loop itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
    public static class Host {
        public static int width = 1280, height = 720;
        public static float horizontal;
        public static KeyCode keyDown;
        public static (float x, float y)? pointer;
        public static string scene;
        public static event Action<string> SceneLoaded;
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<(string kind, Rect rect, string text, string style)> drawn = new List<(string, Rect, string, string)>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static string loading;
        static readonly List<(Object owner, IEnumerator routine, double wake)> routines = new List<(Object, IEnumerator, double)>();
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
        static double time;

        /// <summary>Ends the current scene at once and has the host build the named one.</summary>
        public static void Load(string name) {
            foreach (var o in objects.ToArray()) DestroyNow(o);
            routines.Clear();
            touching.Clear();
            scene = name;
            SceneLoaded?.Invoke(name);
        }

        public static void Run(int frames) {
            for (int i = 0; i < frames; i++) Frame();
        }

        static void Frame() {
            time += Time.deltaTime;
            foreach (var b in Scripts().Where(b => !b.started)) {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
            }
            // Each frame sends FixedUpdate exactly once, before the trigger checks and Update.
            // Unity calls it zero or more times a frame on its own fixed time step.
            SendAll("FixedUpdate");
            Triggers();
            SendAll("Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || r.wake <= time) {
                    routines.Remove(r);
                    if (r.owner) Step(r.owner, r.routine);
                }
            drawn.Clear();
            SendAll("OnGUI");
            foreach (var o in destroying.ToArray()) DestroyNow(o);
            destroying.Clear();
            if (loading != null) {
                string name = loading;
                loading = null;
                Load(name);
            }
        }

        internal static void StartCoroutine(Object owner, IEnumerator routine) { Step(owner, routine); }

        static void Step(Object owner, IEnumerator routine) {
            if (routine.MoveNext())
                routines.Add((owner, routine, routine.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : time));
        }

        static List<MonoBehaviour> Scripts() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void SendAll(string message) {
            foreach (var b in Scripts()) if (b) Send(b, message);
        }

        internal static object Send(Component target, string message, params object[] args) {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                args.Select(a => a.GetType()).ToArray());
            try {
                return method?.Invoke(target, args);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Exit, then enter, to the scripts on both objects, when a sphere on an object with a Rigidbody
        /// starts or stops overlapping another active sphere, one of the two being a trigger.
        /// </summary>
        static void Triggers() {
            // Only sphere pairs are tested, and only enter and exit are sent. Unity tests every
            // collider shape and also sends OnTriggerStay each physics step while a pair overlaps.
            var spheres = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            foreach (var a in spheres.Where(s => s.GetComponent<Rigidbody>() != null))
                foreach (var b in spheres)
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && !now.Contains((b, a))
                        && (a.transform.position - b.transform.position).sqrMagnitude < (a.radius + b.radius) * (a.radius + b.radius))
                        now.Add((a, b));
            foreach (var (a, b) in touching.Except(now)) if (a && b) Tell(a, b, "OnTriggerExit");
            foreach (var (a, b) in now.Except(touching)) Tell(a, b, "OnTriggerEnter");
            touching = now;
        }

        static void Tell(SphereCollider a, SphereCollider b, string message) {
            foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, message, b);
            foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(s, message, a);
        }

        /// <summary>
        /// No OnDestroy is sent here, unlike Unity, which calls it on each script of a destroyed
        /// object.
        /// </summary>
        static void DestroyNow(GameObject o) {
            o.transform.SetParent(null);
            foreach (var child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var c in o.components) c.destroyed = true;
            o.destroyed = true;
            objects.Remove(o);
        }
    }
}
