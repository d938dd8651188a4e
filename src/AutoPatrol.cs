/*
 * Spawns patrol walkers from the CityAnimation table rows of type 1 when started. Each row names a
 * PatrolPath by Road and a count by Num; a single walker follows the path nodes as they are, while
 * several get copies whose first and last nodes are pushed inward along the path ends so they
 * spread out. Every walker is a new parent object under the root's Patrol child, carrying a Patrol
 * component and a PatrolMan instance named "Anim".
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System.Collections.Generic;

// AutoPatrol 巡逻人
internal class AutoPatrol : MonoBehaviour
{
    Transform mPatrolRoot;
    /// <summary>
    /// Looked up lazily under the hierarchy root's child named Patrol, and cached once found.
    /// </summary>
    public Transform PatrolRoot
    {
        get
        {
            if (null == mPatrolRoot)
            {
                mPatrolRoot = transform.root.Find("Patrol");
            }

            return mPatrolRoot;
        }
    }

    // source scale factor
    float fRatio = 0.2f;
    /// <summary>
    /// MoveBase.Initialize finds the animator and sprite renderer through a child with exactly this
    /// name.
    /// </summary>
    string cStandardGOName = "Anim";
    
    void Start()
    {
        CreateAnim();
    }

    // create gameObjects from manager
    void CreateAnim()
    {
        CityAnimationTable table = TableDataMgr.GetTable<CityAnimationTable>();

        // 所有type==1 的动作 move road model
        List<CityAnimationPB> list = table.GetDataByType(1);
        
        foreach (CityAnimationPB pb in list)
        {

            int Amt = pb.Num;

            // PatrolPath registers paths under lowercased names, so this string must already be
            // lowercase to be found.
            string PathName = pb.Road.ToString();

            string PrefabName = pb.Resource2.ToString();

            // An invalid row returns out of the whole loop, so no rows after it are spawned.
            if (!CheckLeagal(PathName, PrefabName))
            {
                return;
            }

            // A Num of zero or below creates nothing for the row.
            if (Amt == 1)
            {
                CreateSingleAnim(PrefabName, PatrolPath.paths[PathName].nodes);
            }
            else if (Amt > 1)
            {
                // 计算出path轨迹上的path
                CreateMultiAnim(Amt, PathName, PrefabName);
            }
        }
    }

    void CreateMultiAnim(int Amt, string PathName, string PrefabName)
    {
        PatrolPath path = PatrolPath.paths[PathName];

        List<Vector3> nodes = path.nodes;

        // 计算方向偏移量（在node1 node2原始值的基础上）
        Vector3 vForward = Normalize(nodes[1] - nodes[0], PathName);

        // Direction of the last segment; the start shift uses the first segment's direction from
        // the line above. Normalize gives Vector3.one for segments of length 0.1 or less.
        Vector3 vDefault = Normalize(nodes[nodes.Count - 1] - nodes[nodes.Count - 2], PathName);

        // 计算路径起点中新的路径(各帧的都有路径，不是速度)
        for (int i = 0; i < Amt; i++)
        {
            // Each walker works on its own copy, so shifting its ends never changes the shared
            // path.
            List<Vector3> tempNodes = new List<Vector3>(path.nodes);

            // Walker i moves its start i * 0.2 units along the first segment and its end i * 0.2
            // units along the last; with Amt 3 the offsets are 0, 0.2 and 0.4.
            tempNodes[0] = tempNodes[0] + i * vForward * fRatio;
            tempNodes[tempNodes.Count - 1] = tempNodes[tempNodes.Count - 1] + i * vDefault * fRatio;

            // Stops once the shifted start reaches or passes node 1: with a first segment of
            // length 0.5, walker 3 (offset 0.6) hits this and no further walkers are created.
            if ((tempNodes[0] - path.nodes[0]).sqrMagnitude >= (path.nodes[1] - path.nodes[0]).sqrMagnitude)
            {
                Debuger.LogError("AutoPatrol CreateMultiAnim() Calculate Node 0 Distance > Orignal Path" + PathName);
                return;
            }

            CreateSingleAnim(PrefabName, tempNodes);
        }
    }

    // 防止（0向量）规范化
    Vector3 Normalize(Vector3 Vec, string PathName)
    {
        // For lengths of 0.1 or less it logs and returns Vector3.one, whose length is about 1.73,
        // instead of a unit vector.
        if (Vec.magnitude <= 0.1)
        {
            Debuger.LogError("node 1 and node 2 distance less than 0.1, too close! " + PathName);
            return Vector3.one;
        }

        return Vec.normalized;
    }

    /// <summary>
    /// Checks run in order: both names non-empty, the path registered, and at least two nodes,
    /// which CreateMultiAnim and MoveBase both index into.
    /// </summary>
    bool CheckLeagal(string PathName, string PrefabName)
    {
        if (string.IsNullOrEmpty(PathName) || string.IsNullOrEmpty(PrefabName))
        {
            Debuger.LogError("AutoPatrol Start() pathName or strAnimPrefab is inValid!");
            return false;
        }

        if (!PatrolPath.paths.ContainsKey(PathName))
        {
            Debuger.LogError("AutoPatrol Start() No Find Path Name! " + PathName);
            return false;
        }

        if (PatrolPath.paths[PathName].nodes.Count < 2)
        {
            Debuger.LogError("AutoPatrol Start() Node Count less than 2! " + PathName);
            return false;
        }

        return true;
    }

    // 每个轨迹上都需要创建单独的对象
    void CreateSingleAnim(string PrefabName, List<Vector3> Nodes)
    {
        // The parent carries the Patrol component and does the moving; the Anim child is only the
        // visual, kept at half scale with no rotation.
        GameObject parent = new GameObject();
        parent.transform.parent = PatrolRoot;

        GameObject AnimGO = CreateAgentGO(PrefabName);
        AnimGO.name = cStandardGOName;
        AnimGO.transform.parent = parent.transform;
        AnimGO.transform.localRotation = Quaternion.Euler(0, 0, 0);
        AnimGO.transform.localScale = 0.5f * Vector3.one;

        // Patrol script on parent
        Patrol PatrolTool = ComUtil.GetSafeComponent<Patrol>(parent);

        // 随着精灵所在坐标作变化，均匀速
        PatrolTool.nodes = Nodes;
        // Initialize must come after nodes is set, since it checks the count, snaps node heights
        // and places the parent on the first node.
        PatrolTool.Initialize();
    }

    /// <summary>
    /// Loads the PatrolMan prefab from Resources and returns a new instance, or null after logging
    /// when loading or instantiating fails.
    /// </summary>
    GameObject CreateAgentGO(string PrefabName)
    {
        GameObject resObj = Singleton<ResourceMgr>.Instance.Load<GameObject>("Prefabs/Scene/City/Nav/PatrolMan", LoadType.Resources);

        if (null == resObj)
        {
            Debuger.LogError("AutoPatrol ProduceAnim() No Find Asset! " + PrefabName);
            return null;
        }

        GameObject go = GameObject.Instantiate(resObj);

        if (null == go)
        {
            Debuger.LogError("AutoPatrol ProduceAnim() No Instantiate assetObj !" + PrefabName);
            return null;
        }

        return go;
    }
}
