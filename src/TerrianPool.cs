/*
 * Pools GameObject copies of one prefab. The constructor makes max inactive copies. Allocate
 * reuses the last pooled copy, or instantiates a new one when the pool is empty. Release
 * deactivates an object and returns it to the pool. AddChild allocates an object and resets it
 * under a parent. Clear destroys only the objects currently in the pool.
 */
using UnityEngine;

public class TerrianPool
{


    private GameObject m_Prototype;
    private GameObject m_Root;

    private BetterList<GameObject> m_Pool = new BetterList<GameObject>();

    public TerrianPool(GameObject prefab, int max)
    {
        m_Prototype = prefab;
        // With max 0 the pool starts empty, and each Allocate instantiates a new copy.
        for (int i = 0; i < max; ++i)
        {
            GameObject go = Object.Instantiate(m_Prototype) as GameObject;
            go.SetActive(false);
            m_Pool.Add(go);
        }
    }

    public GameObject Allocate()
    {
        if (m_Pool.size > 0)
        {
            // The most recently released object is handed out first. It is activated and detached
            // from any parent it kept while pooled.
            GameObject go = m_Pool.Pop();
			go.SetActive(true);
			go.transform.parent = null;
            return go;
        }

        if (m_Prototype != null)
        {
            // Objects made here are not counted at creation; they join the pool when released.
            return Object.Instantiate(m_Prototype) as GameObject;
        }

        return null;
    }

    public void Release(GameObject go)
    {
        if (go != null)
        {
            // Released objects keep their parent and transform until they are allocated again.
            go.SetActive(false);
            m_Pool.Add(go);
        }
    }

    public void Clear()
    {
        // Objects that are allocated and not released are not destroyed here.
        for (int i = 0; i < m_Pool.size; ++i)
        {
            GameObject go = m_Pool[i];
            go.transform.parent = null;
            GameObject.Destroy(go);
            m_Pool[i] = null;
        }
        m_Pool.Clear();
    }

    public GameObject AddChild(GameObject parent)
    {
        GameObject go = Allocate();
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            // The child takes the parent's layer and an identity local transform, so it sits
            // exactly at the parent.
            go.layer = parent.layer;
        }
        return go;
    }

}
