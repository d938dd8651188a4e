// Stand-in for the Unity engine: UnityEngine.Object (names, destruction, Instantiate, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string _name = "";
        internal bool destroyed;
        internal bool dontDestroy;

        public virtual string name { get { return _name; } set { _name = value ?? ""; } }

        public int GetInstanceID() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }
        public override int GetHashCode() { return id; }

        internal static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if ((object)a == (object)b) return true;
            if ((object)a == null) return !Alive(b);
            if ((object)b == null) return !Alive(a);
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineLoop.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored, so every object is destroyed the same way. Unity
            // refuses to destroy an asset, with an error, unless that argument is true.
            if (!Alive(obj)) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.DestroyComponent();
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

        public static Object Instantiate(Object original) { return Clone(original, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, t => { t.position = position; t.rotation = rotation; });
        }

        static Object Clone(Object original, Transform parent, Action<Transform> place)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original is Component sc ? sc.gameObject : original as GameObject;
            if (srcGo == null)
            {
                var copy = (Object)CreateLike(original.GetType());
                CopyFields(original, copy, new Dictionary<object, object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>();
            GameObject clone = CopyTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map);
            Transform ct = clone.transform, st = srcGo.transform;
            if (parent != null) ct.SetParent(parent, false);
            else if (st.parent != null) { ct.position = st.position; ct.rotation = st.rotation; ct.localScale = st.lossyScale; }
            place?.Invoke(ct);
            clone.Activate();
            return original is Component ? (Object)map[original] : clone;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true);
            map[src] = go;
            map[src.transform] = go.transform;
            go.tag = src.tag;
            go.layer = src.layer;
            go.SetActiveSilently(src.activeSelf);
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || !Alive(c)) continue;
                var nc = (Component)CreateLike(c.GetType());
                map[c] = nc;
                go.Attach(nc, false);
                if (c is Behaviour b) ((Behaviour)nc).SetEnabledSilently(b.enabled);
            }
            for (int i = 0; i < st.childCount; i++)
                CopyTree(st.GetChild(i).gameObject, map).transform.SetParent(t, false);
            return go;
        }

        internal static object CreateLike(Type type)
        {
            try { return Activator.CreateInstance(type, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
        }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        static readonly object keep = new object();

        // Copies what Unity would serialize of the fields that the component's own classes declare
        // (values, strings, engine objects remapped into the copy, arrays, lists, [Serializable]
        // classes); the copy keeps its own fresh value of other fields (dictionaries, delegates...).
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (IsEngineBase(t)) continue;
                // Private fields are copied whether or not they carry [SerializeField], and so are
                // readonly value-type fields. Unity's Instantiate copies only serialized fields
                // and leaves the rest as the new object's constructor and initializers set them.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly && !f.FieldType.IsValueType) continue;
                    object v = CopyValue(f.GetValue(from), map);
                    if (v != keep) f.SetValue(to, v);
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType) return v;
            object mapped;
            if (map.TryGetValue(v, out mapped)) return mapped;
            if (v is Object) return v;
            Type type = v.GetType();
            if (v is Array arr)
            {
                var na = (Array)arr.Clone();
                map[v] = na;
                for (int i = 0; i < na.Length; i++) { object e = CopyValue(arr.GetValue(i), map); if (e != keep) na.SetValue(e, i); }
                return na;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                map[v] = nl;
                foreach (var e in (IList)v) { object c = CopyValue(e, map); nl.Add(c == keep ? e : c); }
                return nl;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is IEnumerable) && !(v is Delegate))
            {
                object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[v] = n;
                CopyFields(v, n, map);
                return n;
            }
            return keep;
        }
    }
}
