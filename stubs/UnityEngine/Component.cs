// Stand-in for the Unity engine: the base of everything attached to a game object.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual void Wake() { awoken = true; }

        internal override Object Copy() => gameObject.Copy(null, false).components[gameObject.components.IndexOf(this)];

        internal virtual void CopyFieldsTo(Component copy, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(GetType()))
            {
                if (f.DeclaringType == typeof(Component)) continue;
                f.SetValue(copy, Remap(f.GetValue(this), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            // Any other value, arrays of non-Object elements and lists included, is shared by
            // reference with the original; Unity's Instantiate gives the copy its own serialized
            // arrays and lists.
            return value;
        }
    }
}
