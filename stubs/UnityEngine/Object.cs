// Stand-in for the Unity engine: a plain replacement of its objects and components, with only the
// members that the scripts and the host's part call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        internal bool destroyed;

        // false for null and for a destroyed object
        public static implicit operator bool(Object obj) {
            return (object)obj != null && !obj.destroyed;
        }

        // The object and its children leave the scene, after their scripts' OnDestroy.
        public static void Destroy(Object obj) {
            // Unlike Unity, which destroys at the end of the frame and can remove a single
            // component, the object goes at once and a component passed here is ignored.
            GameObject go = obj as GameObject;
            if (!go) return;
            foreach (MonoBehaviour behaviour in go.GetComponentsInChildren<MonoBehaviour>()) Engine.Call(behaviour, "OnDestroy");
            go.transform.parent = null;
            foreach (Transform each in go.GetComponentsInChildren<Transform>()) {
                each.gameObject.destroyed = true;
                Engine.Objects.Remove(each.gameObject);
            }
        }

        // Copies the object with its children into the scene at root level. References to anything
        // inside the copied tree are pointed at the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies) {
                if (pair.Value is Transform || pair.Value is GameObject) continue;
                // Only public fields are carried over to the copied scripts, and no Awake runs;
                // Unity also copies private fields marked SerializeField and calls Awake on an
                // active copy.
                foreach (FieldInfo field in pair.Value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
            }
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies) {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
                copies[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies) {
            if (value is Object[] array) {
                var remapped = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    remapped.SetValue(Remap(array[i], copies), i);
                return remapped;
            }
            return value is Object obj && copies.TryGetValue(obj, out Object copy) ? copy : value;
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        // active when it and all its parents are
        internal bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            // Only the flag changes; Unity would also call OnEnable or OnDisable on the scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        // its own first, then its children's, depth first
        public T[] GetComponentsInChildren<T>() {
            return components.OfType<T>()
                .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>()))
                .ToArray();
        }

        public static GameObject FindWithTag(string tag) {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler(0f, 0f, 0f);

        // Reparents the transform; its local position and rotation stay.
        public Transform parent {
            get { return parentTransform; }
            // Unlike Unity, whose parent setter keeps the world position and rotation, here the
            // world placement moves with the new parent.
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
        }

        public Quaternion rotation {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
        }

        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }

        public void LookAt(Transform target) {
            LookAt(target.position);
        }

        // Turns forward to the target, keeping the world's up.
        public void LookAt(Vector3 target) {
            Vector3 to = target - position;
            double flat = Math.Sqrt(to.x * to.x + to.z * to.z);
            if (flat == 0 && to.y == 0) return;
            rotation = Quaternion.Euler((float)(-Math.Atan2(to.y, flat) * 180 / Math.PI), (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI), 0f);
        }
    }

    // mass 1, no gravity
    public class Rigidbody : Component {
        public Vector3 velocity;
        internal Vector3 force;

        public void AddForce(Vector3 force) {
            this.force += force;
        }
    }

    // a sphere round its transform
    public class Collider : Component {
        public float radius = 0.5f;
    }
}
