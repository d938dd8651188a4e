// Stand-in for the Unity engine: GameObject (components, activation, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly Transform _transform;
        bool activeSelfValue = true;
        internal bool detached; // an asset (Resources) or a copy being built: not in the scene
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool detached)
        {
            this.name = name;
            this.detached = detached;
            _transform = new Transform();
            Attach(_transform, false);
            all.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is accepted as a tag, and null becomes Untagged. Unity instead throws a
        /// UnityException for a tag that is not defined in its tag list.
        /// </summary>
        public string tag { get { return _tag; } set { _tag = value ?? "Untagged"; } }
        /// <summary>
        /// Any int is stored as the layer here. Unity accepts only 0 to 31 and rejects other values
        /// with an error.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        public bool activeSelf { get { return activeSelfValue; } }
        internal bool activeInTree
        {
            get { return activeSelfValue && (_transform.parent == null || _transform.parent.gameObject.activeInTree); }
        }
        internal bool inScene { get { return !destroyed && !detached && (_transform.parent == null || _transform.parent.gameObject.inScene); } }
        public bool activeInHierarchy { get { return activeInTree && inScene; } }

        public bool CompareTag(string tag) { return _tag == tag; }

        public void SetActive(bool value)
        {
            // A destroyed object silently ignores SetActive here. Unity throws a
            // MissingReferenceException when a destroyed GameObject is used.
            if (value == activeSelfValue || destroyed) return;
            ChangeActivity(this, () => activeSelfValue = value);
        }
        internal void SetActiveSilently(bool value) { activeSelfValue = value; }

        // Runs a change of the hierarchy and sends Awake/OnEnable/OnDisable to what it turned on or off.
        internal static void ChangeActivity(GameObject root, Action change)
        {
            var tree = new List<GameObject>();
            root.Collect(tree);
            var was = new bool[tree.Count];
            for (int i = 0; i < tree.Count; i++) was[i] = tree[i].activeInHierarchy;
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                var go = tree[i];
                if (go.destroyed || go.activeInHierarchy == was[i]) continue;
                if (was[i]) go.Deactivated(); else go.Activated();
            }
        }

        internal void Collect(List<GameObject> list)
        {
            list.Add(this);
            foreach (var c in _transform.children) c.gameObject.Collect(list);
        }

        void Activated()
        {
            foreach (var c in components.ToArray())
            {
                if (!Alive(c) || !activeInHierarchy) continue;
                c.Wake();
                if (c is Behaviour b && b.enabled) b.SendEnable(true);
            }
        }

        void Deactivated()
        {
            foreach (var c in components.ToArray())
            {
                if (!Alive(c) || !c.awoken) continue;
                if (c is Behaviour b && b.enabled) b.SendEnable(false);
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
        }

        // Brings a copy built out of the scene into it.
        internal void Activate()
        {
            var tree = new List<GameObject>();
            Collect(tree);
            foreach (var go in tree) go.detached = false;
            foreach (var go in tree) if (go.activeInHierarchy && !go.destroyed) go.Activated();
        }

        internal void Attach(Component c, bool lifecycle)
        {
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour mb) EngineLoop.Register(mb);
            if (!lifecycle) return;
            if (!activeInHierarchy) return;
            c.Wake();
            if (c is Behaviour b && b.enabled && Alive(c)) b.SendEnable(true);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return _transform;
            var c = (Component)CreateLike(componentType);
            Attach(c, true);
            return c;
        }

        public T GetComponent<T>() { object c = GetComponent(typeof(T)); return c == null ? default(T) : (T)c; }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && Alive(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (var c in components) if (type.IsInstanceOfType(c) && Alive(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var list = new List<Component>();
            CollectComponents(typeof(T), false, list, true);
            return list.Count > 0 ? (T)(object)list[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }
        Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectComponents(type, includeInactive, list, false);
            return list.ToArray();
        }
        void CollectComponents(Type type, bool includeInactive, List<Component> list, bool firstOnly)
        {
            if (!includeInactive && !activeInTree) return;
            foreach (var c in components)
            {
                if (!type.IsInstanceOfType(c) || !Alive(c)) continue;
                list.Add(c);
                if (firstOnly) return;
            }
            foreach (var child in _transform.children)
            {
                child.gameObject.CollectComponents(type, includeInactive, list, firstOnly);
                if (firstOnly && list.Count > 0) return;
            }
        }
        public T GetComponentInParent<T>() { object c = GetComponentInParent(typeof(T)); return c == null ? default(T) : (T)c; }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInTree)
                foreach (var c in components.ToArray())
                    if (c is MonoBehaviour && Alive(c) && Messages.Send(c, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal static IEnumerable<GameObject> Live()
        {
            for (int i = 0; i < all.Count; i++)
            {
                var go = all[i];
                if (go.inScene) yield return go;
            }
        }

        internal static void Compact() { all.RemoveAll(go => go.destroyed); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in Live())
                {
                    if (go._transform.parent != null || go.name != rootName || !go.activeInHierarchy) continue;
                    if (slash < 0) return go;
                    var t = go._transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in Live()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// An undefined tag just finds nothing and gives null here. Unity throws a UnityException
        /// for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in Live()) if (go._tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        // Destroys the object and its children: OnDisable, then OnDestroy on each component.
        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (var child in _transform.children.ToArray()) child.gameObject.DestroyTree();
            bool wasActive = activeInHierarchy;
            foreach (var c in components.ToArray())
            {
                if (c is Transform) continue;
                c.DestroyComponent(wasActive);
            }
            destroyed = true;
            _transform.destroyed = true;
            if (_transform.parent != null) _transform.parent.children.Remove(_transform);
        }
    }
}
