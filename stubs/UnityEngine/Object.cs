// Stand-in of the Unity engine, not the engine: objects, components and the transform hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o) { Host.destroying.Add((GameObject)o); }

        /// <summary>Clones the whole object with its children and components, named "...(Clone)".</summary>
        public static T Instantiate<T>(T original) where T : Object {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = source.Clone(map, null);
            copy.name += "(Clone)";
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            foreach (var b in map.Values.OfType<MonoBehaviour>())
                if (b.gameObject.activeInHierarchy) Host.Send(b, "Awake");
            return (T)map[original];
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes. Unity also sends OnEnable or OnDisable, and sends Awake to
        /// scripts on their first activation. None of that happens here, so a script added while
        /// inactive never gets Awake.
        /// </summary>
        public void SetActive(bool value) { active = value; }
        public bool CompareTag(string t) { return tag == t; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            // Unity follows Awake with OnEnable; only Awake is sent here.
            if (c is MonoBehaviour b && activeInHierarchy) Host.Send(b, "Awake");
            return c;
        }

        /// <summary>The first active object of that name, children included.</summary>
        public static GameObject Find(string name) { return Host.objects.Find(o => o.name == name && o.activeInHierarchy); }

        internal GameObject Clone(Dictionary<Object, Object> map, Transform parent) {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.SetParent(parent);
            foreach (var c in components.Where(c => c != transform)) {
                var k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in transform.children) child.gameObject.Clone(map, copy.transform);
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        /// <summary>
        /// MemberwiseClone copies every field, private ones too. Unity's Instantiate copies only
        /// serialized fields and leaves the others as a new instance has them.
        /// </summary>
        internal Component Copy() { var c = (Component)MemberwiseClone(); if (c is MonoBehaviour b) b.started = false; return c; }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        internal bool started;
    }

    public enum Space { World, Self }

    /// <summary>Position and rotation are kept local to the parent; no scale.</summary>
    public class Transform : Component, IEnumerable {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting it keeps the world pose.</summary>
        public Transform parent {
            get { return parentTransform; }
            set { var p = position; var r = rotation; SetParent(value); position = p; rotation = r; }
        }

        internal void SetParent(Transform value) {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : System.Numerics.Vector3.Transform(value - parent.position, System.Numerics.Quaternion.Inverse(parent.rotation.q)); }
        }

        public Quaternion rotation {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : new Quaternion(System.Numerics.Quaternion.Inverse(parent.rotation.q) * value.q); }
        }

        public Vector3 eulerAngles {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public int childCount => children.Count;
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        /// <summary>
        /// This matches direct children by name only. Unity's Transform.Find also takes a path such
        /// as "a/b" to look further down.
        /// </summary>
        public Transform Find(string name) { return children.Find(c => c.gameObject.name == name); }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * p; }
        public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
        public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
        public void Rotate(float x, float y, float z, Space space) {
            rotation = space == Space.World ? Quaternion.Euler(x, y, z) * rotation : rotation * Quaternion.Euler(x, y, z);
        }
    }
}
