/*
 * Builds the alliance technology tree screen from UnionDataMgr's tech data. RefreshView shows the
 * player's score and then rebuilds the tree. Old nodes and lines go back to the pool, one
 * UnionTechSlotCircle is created for each tech of tree 1, then one SlotLine for each resolvable
 * child link. Finally the scroll view is reset. Circles must exist before lines, because
 * CreateLine walks circleList to read each parent's child ids.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB;
using SoltaTo.PB.Table;

/// <summary>
/// 联盟科技树界面
/// </summary>
public class UnionTechTreeWindow : UIFullScreen, IPoolRelease
{
    #region 常量

    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    private const string scrollView = "scrollViewBg/scrollView";
    private const string scoreLabel = "scoreLabel";
    private const string scorenum = "scorenum";
    private const string slotParent = "scrollViewBg/scrollView/slotParent";

    #endregion

    #region 成员

    /// <summary>
    /// Nodes of the current build; CreateLine reads this list and ClearChild empties it.
    /// </summary>
    private List<UnionTechSlotCircle> circleList = new List<UnionTechSlotCircle>();
    private List<SlotLine> lineList = new List<SlotLine>();

    #endregion

    #region 初始化

    protected override void OnInit()
    {
        Trans.Init(new string[] { closeBtn, backBtn, titleSpr, scrollView,scoreLabel, slotParent, scorenum });

        InitEvent();

    }
    // Use this for initialization
    void Start()
    {
        SetTitleName(titleSpr, "LMkeji");
        Trans[scoreLabel].text = UIUtil.XLAT("Personal Grade") + ":";
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    public override void OnPreClose()
    {
        this.Broadcast(UIStringDefine.PreClose);
    }
    #endregion

    #region data-driven

    /// <summary>
    /// 显示数据
    /// </summary>
    public void RefreshView()
    {

        //显示联盟积分
        Trans[scorenum].text = DataUtil.NumberFormat(Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore);
        Trans[scorenum].sprite.ResetAndUpdateAnchors();

        //初始化界面
        InitCreate();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public void InitCreate()
    {
		// Clearing first keeps old nodes and lines from piling up under slotParent on repeated
		// refreshes.
		ClearChild();
       
		CreateCircle();
		CreateLine();

        // Runs after both loops have attached their children to slotParent.
        Trans[scrollView].scrollView.ResetPosition();
    }

    /// <summary>
    /// 设置图标的显示标志
    /// </summary>
    /// <param name="flag"></param>
    private void SetSlotFlag(bool flag)
    {
        Trans[slotParent].activeSelf = flag;
    }

    private void ClearChild()
    {
        ReleaseToPool();
        // The lists are cleared on their own because ReleaseToPool works on slotParent's children,
        // not on these lists.
        circleList.Clear();
        lineList.Clear();
    }

    /// <summary>
    /// 创建元素连线
    /// </summary>
    private void CreateLine()
    {
        for (int i = 0; i < circleList.Count; i++)
        {
            UnionTechSlotCircle circle = circleList[i];
            // Each child id gives a line from parent to child; ids that GetTech cannot resolve are
            // skipped with no line.
            List<int> ids = circle.tech.ChildNodeIDs;
            for (int j = 0; j < ids.Count; j++)
            {
                UnionTech childTech = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTech(ids[j]);
                if (childTech != null)
                {
                    // Lines come from the UI pool and are attached under the same slotParent as
                    // the circles.
                    SlotLine slotLine = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionTechSlotLine", ResourceMgr.PoolType.ui).GetComponent<SlotLine>();
                    ComUtil.AttachIdentity(Trans[slotParent].transform, slotLine.transform);

                    // A line is drawn grey when its child tech is still NotOpen, whatever the
                    // parent's state.
                    bool childOpen = childTech.state == UnionTechState.NotOpen ? false : true;//置灰判断
                    slotLine.DrawLine(circle.tech.Pos, childTech.Pos, !childOpen);
                    lineList.Add(slotLine);
                }
            }
        }
    }

    /// <summary>
    /// 创建元素
    /// </summary>
    private void CreateCircle()
    {
        // Only tree 1 is drawn, and circles are attached in list order.
        List<UnionTech> normalTechList = Singleton<UnionDataMgr>.Instance.TechDataMgr.GetTechesByTree(1);//联盟之力树节点
        for (int i = 0; i < normalTechList.Count; i++)
        {
            UnionTech tech = normalTechList[i];
            UnionTechSlotCircle circleElement = Singleton<ResourceMgr>.Instance.LoadObject(UnionTechSlotCircle.PrefabPath, ResourceMgr.PoolType.ui).GetComponent<UnionTechSlotCircle>();
            ComUtil.AttachIdentity(Trans[slotParent].transform, circleElement.transform);

            // InitByTech runs after attaching, so the local position it sets is relative to
            // slotParent.
            circleElement.InitByTech(tech);
            circleList.Add(circleElement);
        }
    }
    #endregion

    public void ReleaseToPool()
    {
        // Releases everything under slotParent, lines and circles alike.
        UIUtil.ReleaseUIObj(Trans[slotParent].transform);
    }

}
