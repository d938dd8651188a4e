/*
 * Full-screen window that lays out one tech tree from TechMgr data. RefreshView reads the tree id
 * from TechTreeMediator, sets the title and calls InitCreate. InitCreate returns the previous
 * nodes and lines to the pool, spawns a TechTreeSlotCircle for each tech, then adds a SlotLine
 * from each node to each of its children. The scroll position is reset only on the first build
 * after OnInit.
 */
using UnityEngine;
using System.Collections.Generic;

public class TechTreeWindow : UIFullScreen, IPoolRelease
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    private const string slotParent = "scrollViewBg/scrollView/slotParent";

    private const string scrollView = "scrollViewBg/scrollView";

    private int tree;

    private List<TechTreeSlotCircle> circleList = new List<TechTreeSlotCircle>();

    private List<SlotLine> lineList = new List<SlotLine>();

    /// <summary>
    /// True after OnInit. InitCreate resets the scroll view once and then clears this flag, so
    /// later refreshes keep the current scroll position.
    /// </summary>
    private  bool UpdateScrollView = true;

    protected override void OnInit()
    {
        Trans.Init(new string[]{
            closeBtn,
            backBtn,
            titleSpr,
            slotParent,
            scrollView,
        });
        InitEvent();
        UpdateScrollView = true;
    }

    private void Start()
    {
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = base.OnCloseBtnClick;
        Trans[backBtn].onClick = base.OnBackBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void RefreshView()
    {
        tree = BaseMediator<TechTreeMediator, TechTreeWindow>.Instance.TreeId;

        string title = Singleton<TechMgr>.Instance.GetTreeName(tree);
        SetTitleName(titleSpr, title);

        InitCreate();
    }

    public void InitCreate()
    {
        // Lines are built from circleList, so CreateCircle must run first. ClearChild runs before
        // both so that old nodes and lines are not left alongside the new ones.
        ClearChild();
        CreateCircle();

        CreateLine();
        if (UpdateScrollView)
        {
            Trans[scrollView].scrollView.ResetPosition();
            UpdateScrollView = false;
        }
    }

    private void ClearChild()
    {
        ReleaseToPool();

        this.circleList.Clear();
        this.lineList.Clear();
    }

    private void CreateCircle()
    {
        List<Tech> list = Singleton<TechMgr>.Instance.GetTechesByTree(tree);
        for (int i = 0; i < list.Count; i++)
        {
            Tech tech = list[i];
            TechTreeSlotCircle slot = Singleton<ResourceMgr>.Instance
                .LoadObject(TechTreeSlotCircle.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources)
                .GetComponent<TechTreeSlotCircle>();
            ComUtil.AttachIdentity(Trans[slotParent].transform, slot.transform);

            slot.InitByTech(tech);

            this.circleList.Add(slot);
        }
    }

    private void CreateLine()
    {
        for (int i = 0; i < this.circleList.Count; i++)
        {
            TechTreeSlotCircle circle = circleList[i];
            List<int> cList = circle.tech.ChildNodeIDs;
            for (int j = 0; j < cList.Count; j++)
            {
                // A child id of 0 is logged and skipped; child ids that TechMgr cannot resolve are
                // skipped silently.
                if (cList[j] == 0)
                {
                    Debuger.LogError("!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                    continue;
                }
                Tech tech = Singleton<TechMgr>.Instance.GetTech(cList[j]);
                if (tech != null)
                {
                    SlotLine line = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionTechSlotLine", ResourceMgr.PoolType.ui, LoadType.Resources)
                        .GetComponent<SlotLine>();
                    ComUtil.AttachIdentity(Trans[slotParent].transform, line.transform);
                    // The line is drawn active only when the child tech is in the Unlock state.
                    bool UnActived = tech.state != TechState.Unlock;
                    line.DrawLine(circle.tech.Pos, tech.Pos, !UnActived);
                    this.lineList.Add(line);
                }
            }
        }
    }

    /// <summary>
    /// Passes everything under slotParent to UIUtil.ReleaseUIObj; ClearChild calls this before each
    /// rebuild.
    /// </summary>
    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[slotParent].transform);
    }
}
