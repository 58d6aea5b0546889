// Plain stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour, Transform):
// only the members this project calls, with Unity's lifecycle run by Application.RunFrame.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Only a GameObject can be cloned here, because the cast fails for a component, which
        /// Unity also accepts.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone((GameObject)original, map);
            foreach (var pair in map)
            {
                if (pair.Key is Transform || pair.Key is GameObject) continue;
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                        var value = f.GetValue(pair.Key);
                        Object mapped;
                        if (value is Object && map.TryGetValue((Object)value, out mapped)) value = mapped;
                        f.SetValue(pair.Value, value);
                    }
                }
            }
            copy.name += "(Clone)";
            if (copy.activeSelf) copy.Propagate(true);
            return copy;
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.activeSelf = source.activeSelf;
            go.transform.localPosition = source.transform.localPosition;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)System.Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var copy = Clone(child.gameObject, map);
                copy.transform.parentTransform = go.transform;
                go.transform.children.Add(copy.transform);
            }
            return go;
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed in this stub, while Unity also removes single
            // components.
            var go = (GameObject)obj;
            if (go == null) return;
            if (go.activeInHierarchy) go.Propagate(false);
            // Destruction happens at once, OnDestroy included, whereas Unity delays it until after
            // the current Update loop.
            go.Kill();
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj is Component ? ((Component)obj).gameObject : (GameObject)obj).keep = true;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;

        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        internal void Propagate(bool on)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (on) mb.Activate(); else mb.Deactivate();
            }
            foreach (var child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf) child.gameObject.Propagate(on);
            }
        }

        internal void Kill()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken) mb.Call("OnDestroy");
            }
            destroyed = true;
            objects.Remove(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour) ((MonoBehaviour)c).Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A message with no receiver is silently ignored here, whereas Unity by default reports an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var mb in components.OfType<MonoBehaviour>().ToList()) mb.Call(methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Matches whole names only, while Unity also accepts a slash-separated path.
            return objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;

        public Vector3 localPosition;

        /// <summary>
        /// Fixed to world forward because this stub has no rotation, unlike Unity, where it follows
        /// the object's rotation.
        /// </summary>
        public Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // Parent position plus local offset, with no rotation or scale applied, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
    }
}
