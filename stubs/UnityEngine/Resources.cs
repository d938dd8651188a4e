// Stand-in for the Unity engine: Resources (view files under Assets/Resources give GameObjects, art gives blank placeholders) and TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        static int indexedAssemblies;
        static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv" };

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            Object found;
            if (cache.TryGetValue(key, out found) && found) return found;
            found = LoadFile(Path.Combine(Root, path), systemTypeInstance);
            if (found != null) cache[key] = found;
            return found;
        }

        static Object LoadFile(string file, Type type)
        {
            string name = Path.GetFileName(file);
            bool wantsAny = type == typeof(Object);
            if ((wantsAny || type == typeof(GameObject)) && File.Exists(file + ".prefab")) return ReadView(file + ".prefab", name);
            if (wantsAny || type == typeof(TextAsset))
                foreach (string ext in textExtensions)
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
            if (type == typeof(TextAsset) || type.IsAbstract && !wantsAny) return null;
            // Art (models, effects, textures, sounds) is not shipped: a blank object stands in for it.
            Object blank = wantsAny || type == typeof(GameObject) ? new GameObject(name, true) : (Object)Object.CreateLike(type);
            blank.name = name;
            return blank;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            string dir = Path.Combine(Root, path);
            // A sliced sprite sheet (art) gives its sprites, blank, in the order its .sprites file names them.
            if (File.Exists(dir + ".sprites") && typeof(T).IsAssignableFrom(typeof(Sprite)))
                return Array.ConvertAll(File.ReadAllLines(dir + ".sprites"), n => (T)(Object)new Sprite { name = n });
            if (!Directory.Exists(dir)) return list.ToArray();
            foreach (string file in Directory.GetFiles(dir))
            {
                string rel = Path.Combine(path, Path.GetFileNameWithoutExtension(file)).Replace('\\', '/');
                if (Path.GetExtension(file) == ".prefab" && typeof(T).IsAssignableFrom(typeof(GameObject)) || Array.IndexOf(textExtensions, Path.GetExtension(file)) >= 0 && typeof(T).IsAssignableFrom(typeof(TextAsset)))
                    list.Add(Load<T>(rel));
            }
            return list.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        // A view file: the first line lists the root's components; each further line is
        // "child/path Component Component ...". A name may hold spaces: the components are the
        // longest run of known component type names at the end of the line. A child saved inactive
        // in the prefab (a list item's template) ends its line with "(inactive)". Before that, what
        // the prefab saves of the object: "tag=Name" its tag, "localPosition=x,y,z" its place under
        // its parent, "Component.field=value" a field of one of its components: a number or word, an
        // enum's name, or the path of an object in the same view (the field gets that object, or its
        // component of the field's type). The fields are set once all lines are read, on the asset,
        // so a copy has them before its Awake, as in Unity.
        static GameObject ReadView(string file, string name)
        {
            string[] lines = File.ReadAllLines(file);
            var root = new GameObject(name, true);
            var saved = new List<(GameObject go, string key, string value)>();
            for (int i = 0; i < lines.Length; i++)
            {
                string[] tokens = lines[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (i > 0 && tokens.Length == 0) continue;
                bool inactive = i > 0 && tokens.Length > 1 && tokens[tokens.Length - 1] == "(inactive)";
                if (inactive) tokens = tokens[..^1];
                int s = tokens.Length;
                while (s > (i == 0 ? 0 : 1) && tokens[s - 1].Contains('=')) s--;
                string[] sets = tokens[s..];
                tokens = tokens[..s];
                int k = i == 0 ? 0 : 1;
                while (k < tokens.Length && !Array.TrueForAll(tokens[k..], t => ComponentType(t) != null)) k++;
                GameObject go = i == 0 ? root : Child(root.transform, string.Join(" ", tokens, 0, k));
                for (int j = k; j < tokens.Length; j++)
                {
                    Type t = ComponentType(tokens[j]);
                    if (t == null) Debug.LogWarning(file + ": unknown component " + tokens[j]);
                    else go.AddComponent(t);
                }
                if (inactive) go.SetActiveSilently(false);
                foreach (string set in sets) saved.Add((go, set.Substring(0, set.IndexOf('=')), set.Substring(set.IndexOf('=') + 1)));
            }
            foreach (var (go, key, value) in saved)
            {
                if (key == "tag") { go.tag = value; continue; }
                if (key == "localPosition")
                {
                    float[] v = Array.ConvertAll(value.Split(','), n => float.Parse(n, CultureInfo.InvariantCulture));
                    go.transform.localPosition = new Vector3(v[0], v[1], v[2]);
                    continue;
                }
                int dot = key.LastIndexOf('.');
                Component c = go.GetComponent(ComponentType(key.Substring(0, dot)));
                FieldInfo f = c.GetType().GetField(key.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Type t = f.FieldType;
                if (t == typeof(GameObject)) f.SetValue(c, root.transform.Find(value).gameObject);
                else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(c, root.transform.Find(value).GetComponent(t));
                else f.SetValue(c, t.IsEnum ? Enum.Parse(t, value) : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
            }
            return root;
        }

        static GameObject Child(Transform root, string path)
        {
            Transform t = root;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t.gameObject;
        }

        // Component types of the loaded assemblies by name and full name, indexed again when assemblies are added.
        static Type ComponentType(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (assemblies.Length != indexedAssemblies)
            {
                indexedAssemblies = assemblies.Length;
                componentTypes.Clear();
                foreach (var asm in assemblies)
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                    foreach (var t in types)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                        {
                            if (!componentTypes.ContainsKey(t.Name)) componentTypes[t.Name] = t;
                            componentTypes[t.FullName] = t;
                        }
                }
            }
            Type found;
            return componentTypes.TryGetValue(name, out found) ? found : null;
        }
    }
}
