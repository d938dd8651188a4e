using System.Collections.Generic;
using UnityEngine;

namespace SoltaTo.ObjectPool
{
    /// <summary>
    /// Pools of clones, one per source object (keyed by its instance id) and pool type. InitPool
    /// hands out a free clone or makes a new one; ReleasePool takes a clone back (hidden under the
    /// pool's root) or, given only the source's id, destroys that source's pool.
    /// </summary>
    public class PoolMgr : SingletonMB<PoolMgr>
    {
        private readonly Dictionary<PoolType, Dictionary<int, Stack<GameObject>>> _free = new Dictionary<PoolType, Dictionary<int, Stack<GameObject>>>();
        /// <summary>
        /// Maps each clone's instance id to its source's id, so ReleasePool(obj, type) can find the
        /// right stack.
        /// </summary>
        private readonly Dictionary<int, int> _sourceOf = new Dictionary<int, int>();
        private readonly Dictionary<PoolType, Transform> _roots = new Dictionary<PoolType, Transform>();

        public GameObject InitPool(Object source, PoolType type)
        {
            if (source == null)
            {
                Debuger.LogError("PoolMgr InitPool() source is null");
                return null;
            }
            int sourceID = source.GetInstanceID();
            Stack<GameObject> stack = GetStack(sourceID, type);
            GameObject obj = null;
            // Unity's == null is true for destroyed objects, so destroyed clones in the stack are
            // skipped.
            while (stack.Count > 0 && obj == null)
            {
                obj = stack.Pop();
            }
            if (obj == null)
            {
                obj = Object.Instantiate(source) as GameObject;
                _sourceOf[obj.GetInstanceID()] = sourceID;
            }
            // The clone is taken off the pool root; the caller must parent it where it belongs.
            obj.transform.parent = null;
            obj.SetActive(true);
            return obj;
        }

        public void ReleasePool(GameObject obj, PoolType type)
        {
            if (obj == null)
            {
                return;
            }
            int sourceID;
            // An object that did not come from a pool is destroyed, not pooled.
            if (!_sourceOf.TryGetValue(obj.GetInstanceID(), out sourceID))
            {
                Destroy(obj);
                return;
            }
            ReleasePool(sourceID, obj, type);
        }

        public void ReleasePool(List<GameObject> objs, PoolType type)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                ReleasePool(objs[i], type);
            }
        }

        public void ReleasePool(int sourceID, GameObject obj, PoolType type)
        {
            if (obj == null)
            {
                return;
            }
            // Recording the source here lets an object released this way be released again by
            // object alone.
            _sourceOf[obj.GetInstanceID()] = sourceID;
            obj.SetActive(false);
            obj.transform.parent = GetRoot(type);
            Stack<GameObject> stack = GetStack(sourceID, type);
            // Without this check a second release would push the clone twice and hand it out to
            // two users.
            if (!stack.Contains(obj))
            {
                stack.Push(obj);
            }
        }

        /// <summary>
        /// Only free clones are destroyed; clones still in use keep their mapping and can be
        /// released again later.
        /// </summary>
        public void ReleasePool(int sourceID, PoolType type)
        {
            Dictionary<int, Stack<GameObject>> pools;
            Stack<GameObject> stack;
            if (_free.TryGetValue(type, out pools) && pools.TryGetValue(sourceID, out stack))
            {
                DestroyAll(stack);
                pools.Remove(sourceID);
            }
        }

        public void DestroyPoolAll()
        {
            foreach (Dictionary<int, Stack<GameObject>> pools in _free.Values)
            {
                foreach (Stack<GameObject> stack in pools.Values)
                {
                    DestroyAll(stack);
                }
            }
            _free.Clear();
            _sourceOf.Clear();
        }

        private void DestroyAll(Stack<GameObject> stack)
        {
            while (stack.Count > 0)
            {
                GameObject obj = stack.Pop();
                if (obj != null)
                {
                    _sourceOf.Remove(obj.GetInstanceID());
                    Destroy(obj);
                }
            }
        }

        private Stack<GameObject> GetStack(int sourceID, PoolType type)
        {
            Dictionary<int, Stack<GameObject>> pools;
            if (!_free.TryGetValue(type, out pools))
            {
                pools = new Dictionary<int, Stack<GameObject>>();
                _free[type] = pools;
            }
            Stack<GameObject> stack;
            if (!pools.TryGetValue(sourceID, out stack))
            {
                stack = new Stack<GameObject>();
                pools[sourceID] = stack;
            }
            return stack;
        }

        private Transform GetRoot(PoolType type)
        {
            Transform root;
            // The root is rebuilt if it was destroyed, such as with a scene change.
            if (!_roots.TryGetValue(type, out root) || root == null)
            {
                root = new GameObject(type.ToString() + "Pool").transform;
                root.parent = transform;
                _roots[type] = root;
            }
            return root;
        }
    }
}
