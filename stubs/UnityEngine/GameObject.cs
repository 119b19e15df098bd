// Stand-in for the Unity engine: a game object holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool template;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            components.Add(new Transform { gameObject = this });
            if (!template) PlayerLoop.Register(this);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Takes any string in this stub, while Unity throws when the tag is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Keeps any int in this stub, while Unity accepts only layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) ActivationChanged(value);
        }

        internal void ActivationChanged(bool active)
        {
            if (template) return;
            foreach (Component c in components.ToList())
            {
                if (!active && c is MonoBehaviour stopped) stopped.StopAllCoroutines();
                if (active && !c.awoken) c.Wake();
                else if (c is MonoBehaviour mb && mb.enabled) mb.Send(active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.ActivationChanged(active);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (!template && activeInHierarchy) c.Wake();
            return c;
        }

        public T GetComponent<T>() => components.Where(c => c).OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.Where(c => c).OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject CreatePrimitive(PrimitiveType type) => Primitives.Create(type);

        internal override Object Copy() => Copy(null, false);

        /// <summary>
        /// Copies the hierarchy and every component's fields; references into the copied hierarchy
        /// are pointed at their copies. The copies wake after all of them are built.
        /// </summary>
        internal GameObject Copy(Transform parent, bool asTemplate)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Shell(this, parent, asTemplate, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component c) c.CopyFieldsTo((Component)pair.Value, map);
            if (!asTemplate && copy.activeInHierarchy) copy.ActivationChanged(true);
            return copy;
        }

        static GameObject Shell(GameObject src, Transform parent, bool asTemplate, Dictionary<Object, Object> map)
        {
            var go = new GameObject(parent == null ? src.name + "(Clone)" : src.name, asTemplate)
            {
                tag = src.tag,
                layer = src.layer,
                active = src.active,
            };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent, false);
            foreach (Component c in src.components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = go;
                cc.name = go.name;
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children)
                Shell(child.gameObject, go.transform, asTemplate, map);
            return go;
        }
    }
}
