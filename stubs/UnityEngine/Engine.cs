// Stand-in for the Unity engine: the frame loop that Unity's player runs, and its scene manager.
// Unity has no public Engine type; the host's part calls Engine.Step() for each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

    public static class Engine {
        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static int frame;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One frame: Start, FixedUpdate, physics with its triggers, Update, then a scene load.
        public static void Step() {
            Time.time = ++frame * FrameTime;
            // Unlike Unity's player, each frame lasts exactly 0.02 s and runs FixedUpdate exactly
            // once, and Awake and OnEnable are never called.
            MonoBehaviour[] behaviours = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours) {
                if (behaviour.started || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours) Call(behaviour, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour behaviour in behaviours) Call(behaviour, "Update");
            SceneManager.Load();
        }

        static void Physics() {
            GameObject[] live = Objects.Where(o => o.activeInHierarchy).ToArray();
            foreach (Rigidbody body in live.SelectMany(o => o.components.OfType<Rigidbody>())) {
                body.velocity += body.force * FrameTime;
                body.force = new Vector3();
                body.transform.position += body.velocity * FrameTime;
            }
            Collider[] colliders = live.SelectMany(o => o.components.OfType<Collider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++) {
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider a = colliders[i], b = colliders[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    // Unlike Unity, any two colliders whose spheres touch fire OnTriggerEnter on
                    // both objects, with no Rigidbody or trigger flag needed.
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Trigger(a, b);
                    Trigger(b, a);
                }
            }
            touching = now;
        }

        static void Trigger(Collider self, Collider other) {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Call(behaviour, "OnTriggerEnter", other);
        }

        // Calls the script's own method of that name, if it has one; what it throws is written out.
        internal static void Call(MonoBehaviour behaviour, string name, params object[] args) {
            if (!behaviour.started || !behaviour.gameObject.activeInHierarchy) return;
            MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e) {
                Console.WriteLine("{0}: {1}", e.InnerException.GetType().Name, e.InnerException.Message);
            }
        }
    }
}

namespace UnityEngine.SceneManagement {

    public struct Scene {
        public string name { get; internal set; }
    }

    public static class SceneManager {
        static Scene active = new Scene { name = "" };
        static string next;

        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) {
            // Any name is accepted here, unlike Unity, which logs an error for a scene missing
            // from the build settings.
            next = sceneName;
        }

        public static Scene GetActiveScene() {
            return active;
        }

        internal static void Load() {
            if (next == null) return;
            foreach (GameObject o in Engine.Objects.ToArray()) Object.Destroy(o);
            active.name = next;
            next = null;
        }
    }
}
