// Stand-in for the Unity engine: assets under the Resources folder at the repository root (or
// UNITY_RESOURCES). A file's extension gives its type (a .png its size too); a typed load of a missing file gives a blank
// placeholder named after the path. A .prefab file is JSON: name, layer, tag, primitive (a built-in
// shape), position, rotation, scale, components (each a "type" and its member values) and children.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Type> extensions = new Dictionary<string, Type>
        {
            [".txt"] = typeof(TextAsset), [".json"] = typeof(TextAsset), [".bytes"] = typeof(TextAsset),
            [".png"] = typeof(Texture2D), [".jpg"] = typeof(Texture2D),
            [".wav"] = typeof(AudioClip), [".ogg"] = typeof(AudioClip), [".mp3"] = typeof(AudioClip),
            [".mat"] = typeof(Material), [".physicmaterial"] = typeof(PhysicMaterial),
            [".guiskin"] = typeof(GUISkin), [".prefab"] = typeof(GameObject),
        };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        static string root;

        /// <summary>The Resources folder; the host may point it elsewhere.</summary>
        public static string Root
        {
            get => root ??= Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Find(Directory.GetCurrentDirectory()) ?? Find(AppContext.BaseDirectory);
            set
            {
                root = value;
                loaded.Clear();
            }
        }

        static string Find(string dir)
        {
            for (; dir != null; dir = Path.GetDirectoryName(dir))
                if (Directory.Exists(Path.Combine(dir, "Resources"))) return Path.Combine(dir, "Resources");
            return null;
        }

        static string FileOf(string path)
        {
            string dir = Path.Combine(Root ?? ".", Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            return Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && extensions.ContainsKey(Path.GetExtension(f).ToLowerInvariant()))
                : null;
        }

        public static Object Load(string path)
        {
            string file = FileOf(path);
            return file == null ? null : Load(path, extensions[Path.GetExtension(file).ToLowerInvariant()], file);
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T), FileOf(path));

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root ?? ".", path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f)
                .Where(f => extensions.TryGetValue(Path.GetExtension(f).ToLowerInvariant(), out Type t) && typeof(T).IsAssignableFrom(t))
                .Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/')))
                .ToArray();
        }

        static Object Load(string path, Type type, string file)
        {
            // A file whose type doesn't fit the request is treated as missing, so it gets a
            // placeholder or null, where Unity gives null.
            if (file != null && !type.IsAssignableFrom(extensions[Path.GetExtension(file).ToLowerInvariant()])) file = null;
            if (file == null && (type.IsAbstract || type == typeof(Object))) return null;
            if (loaded.TryGetValue((path, type), out Object cached) && cached) return cached;
            Object asset;
            if (type == typeof(GameObject))
                asset = file == null ? new GameObject(path, true) : Prefab(JsonDocument.Parse(File.ReadAllText(file)).RootElement, null);
            else
            {
                asset = (Object)Activator.CreateInstance(type);
                if (asset is TextAsset ta && file != null) ta.text = File.ReadAllText(file);
                // Only a .png gets its real size; a .jpg keeps the 32-by-32 default, unlike Unity,
                // which decodes the image.
                if (asset is Texture2D tex && file != null && file.EndsWith(".png"))
                {
                    byte[] png = File.ReadAllBytes(file);
                    // The PNG format starts with the IHDR chunk, so width and height sit at fixed
                    // offsets as big-endian integers; the pixels are never read.
                    tex.width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
                    tex.height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
                }
            }
            // Assets are named by their whole load path, where Unity uses the file name alone;
            // only a prefab read from a file keeps the name in its JSON.
            if (file == null || !(asset is GameObject)) asset.name = path;
            return loaded[(path, type)] = asset;
        }

        /// <summary>
        /// Unity stores prefabs as serialized YAML; here each JSON object becomes one GameObject
        /// attached to its parent without keeping world position, and its children are built the
        /// same way.
        /// </summary>
        static GameObject Prefab(JsonElement e, Transform parent)
        {
            var go = new GameObject(e.GetProperty("name").GetString(), true);
            go.transform.SetParent(parent, false);
            foreach (JsonProperty p in e.EnumerateObject())
                switch (p.Name)
                {
                    case "layer": go.layer = p.Value.GetInt32(); break;
                    case "tag": go.tag = p.Value.GetString(); break;
                    case "primitive": Primitives.Build(go, Enum.Parse<PrimitiveType>(p.Value.GetString())); break;
                    case "position": go.transform.localPosition = (Vector3)Value(p.Value, typeof(Vector3)); break;
                    case "rotation":
                        var euler = (Vector3)Value(p.Value, typeof(Vector3));
                        go.transform.localRotation = Quaternion.Euler(euler.x, euler.y, euler.z);
                        break;
                    case "scale": go.transform.localScale = (Vector3)Value(p.Value, typeof(Vector3)); break;
                    case "children":
                        foreach (JsonElement c in p.Value.EnumerateArray()) Prefab(c, go.transform);
                        break;
                    case "components":
                        foreach (JsonElement c in p.Value.EnumerateArray()) Component(go, c);
                        break;
                }
            return go;
        }

        static void Component(GameObject go, JsonElement e)
        {
            string typeName = e.GetProperty("type").GetString();
            // The component type is matched by its short name among the game's types, and the
            // first match wins.
            Type type = PlayerLoop.GameTypes().First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
            Component c = go.AddComponent(type);
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (JsonProperty p in e.EnumerateObject().Where(p => p.Name != "type"))
            {
                PropertyInfo prop = type.GetProperty(p.Name, all);
                if (prop != null) prop.SetValue(c, Value(p.Value, prop.PropertyType));
                else type.GetField(p.Name, all).SetValue(c, Value(p.Value, type.GetField(p.Name, all).FieldType));
            }
        }

        static object Value(JsonElement v, Type t)
        {
            if (t == typeof(Vector3))
            {
                float[] f = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                return new Vector3(f[0], f[1], f[2]);
            }
            if (t.IsArray)
            {
                JsonElement[] items = v.EnumerateArray().ToArray();
                Array a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(Value(items[i], t.GetElementType()), i);
                return a;
            }
            if (typeof(Object).IsAssignableFrom(t)) return Load(v.GetString(), t, FileOf(v.GetString()));
            if (t.IsEnum) return Enum.Parse(t, v.GetString());
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(bool)) return v.GetBoolean();
            return Convert.ChangeType(v.GetDouble(), t);
        }
    }
}
