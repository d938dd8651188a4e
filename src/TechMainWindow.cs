/*
 * Main tech screen: a ring of tree slots plus a panel for the tech currently being researched.
 * OnInit builds one TechMainSlotCircle per configured tree and lays them out on the UICircle.
 * RefreshView receives the researching tech id and its TimeInfo. It highlights the slot of that
 * tech's tree and fills the researching panel. After that, the per-second event counts the
 * remaining time down locally while the window is enabled. The detail button forwards the same
 * tech id and timing as a Progress to the research detail popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TechMainWindow : UIFullScreen, IPoolRelease
{
    public const string closeBtn = "Top/CloseButton"; //关闭按钮路径
    public const string backBtn = "Top/BackButton"; //返回按钮路径
    public const string titleSpr = "Top/NameLabel"; //标题骨骼动画路径


    //进度图组件 转动的
    private const string circleNode = "circleNode";
    //研究技能节点
    private const string researchingNode = "researchingNode";
    //研究技能中的slot
    private const string TechSlotCircle = "researchingNode/TechSlotCircle";


    //科技项进度条背景
    private const string progress = "researchingNode/TechSlotCircle/progress";
    private const string progressFg = "researchingNode/TechSlotCircle/progress/foreground";
    //研究时间标签
    private const string progressTime = "researchingNode/TechSlotCircle/progress/timeLabel";
    //科技项的详情按钮，显示研究的细节
    private const string detailBtn = "researchingNode/TechSlotCircle/detailBtn";
    //科技项的详情按钮上的标签
    private const string detailLabel = "researchingNode/TechSlotCircle/detailBtn/detailLabel";



    //没有研究的提示标签
    private const string noResearchLab = "noResearchLab";
    //slot背景板
    private const string bgCircle = "researchingNode/TechSlotCircle/bgCircle";
    //slot等级
    private const string lvCircle = "researchingNode/TechSlotCircle/lvCircle";
    //科技等级标签
    private const string lvLabel = "researchingNode/TechSlotCircle/lvCircle/lvLabel";
    //科技的特效
    private const string effectBind = "researchingNode/TechSlotCircle/effectBind";
    //科技名称标签
    private const string nameLabel = "researchingNode/TechSlotCircle/nameBg/nameLabel";
    //科技图标
    private const string techIcon = "researchingNode/TechSlotCircle/techIcon";
    //科技项的描述
    private const string descLabel = "researchingNode/TechSlotCircle/descLabel";


    private UICircle uc;

    //科技树分支， key 结构：树id--->树实体类实例
    private Dictionary<int, TechMainSlotCircle> slotMap = new Dictionary<int, TechMainSlotCircle>();

    /// <summary>
    /// remainTime is set from server time in handleProgress, then decreased by one on each tick
    /// instead of being recomputed.
    /// </summary>
    int remainTime = 0;
    int totalTime = 0;
    int techId = 0;
    TimeInfo workProgress = null;

    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, circleNode, noResearchLab,
            lvLabel, progress, detailLabel, researchingNode, lvCircle, progressTime, TechSlotCircle, progressFg, detailBtn, bgCircle, effectBind, nameLabel, techIcon, descLabel);
        // The UICircle must be fetched before InitSlots, which parents the slots under it and
        // calls Reposition.
        uc = Trans[circleNode].GetComponent<UICircle>();
        InitSlots();

        InitEvent();
    }

    private void Start()
    {
        SetTitleName(titleSpr, "University");
        Trans[noResearchLab].text = UIUtil.XLAT("LionTxt02");//"未开始研究";
    }

    private void InitEvent()
    {
        var container = Trans;
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        container[detailBtn].onClick = OnDetail;
    }

    private void OnDetail()
    {
        var t = new Progress();
        t.begin_time = workProgress.StartTime;
        t.pass_time = workProgress.PassTime;
        t.total_time = workProgress.TotalTime;

        // workProgress and techId are the values last passed to RefreshView.
        AppFacade.Instance.SendNotification("ShowResearchDetailPopup", techId, t);
    }

    private void InitSlots()
    {
        var trees = TechMgr.Instance.CfgTreeList;
        var descs = TechMgr.Instance.CfgTreeDescList;
        for (int i = 0; i < trees.Count; ++i)
        {
            // Slots are taken from the ui pool, and ReleaseToPool hands the children of the circle
            // back when the window is pooled.
            GameObject go = Singleton<ResourceMgr>.Instance.LoadObject(TechMainSlotCircle.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources);
            var slot = go.GetComponent<TechMainSlotCircle>();
            slotMap[trees[i]] = slot;
            // CfgTreeList and CfgTreeDescList are read by the same index, so both lists must have
            // the same length and order.
            slot.InitByTree(trees[i], descs[i]);
            ComUtil.AttachIdentity(uc.transform, go.transform);
        }
        uc.Reposition();
    }

    /// <summary>
    /// Records the state first, because handleProgress and OnDetail read the techId and
    /// workProgress fields rather than parameters.
    /// </summary>
    internal void RefreshView(int techId, TimeInfo progress)
    {
        workProgress = progress;
        this.techId = techId;
        HandleEffect(techId);
        handleProgress(progress);
    }

    private void handleProgress(TimeInfo progress)
    {
        var container = Trans;
        // A tech id of 0 means nothing is being researched: the panel is hidden and the "not
        // started" label is shown instead.
        SetResearchingNode(techId != 0);

        if (techId != 0)
        {
            var tech = TechMgr.Instance.GetTech(techId);
            if (tech == null)
            {
                // An unknown id leaves the panel visible with the texts from the previous refresh.
                return;
            }

            container[lvLabel].text = tech.GetLvString();
            container[nameLabel].text = tech.Name;
            container[descLabel].text = tech.Desc;

            if (progress != null)
            {
                var nowTime = TimeDataMgr.Instance.ServerTime;
                totalTime = progress.TotalTime;
                // Absolute end time minus now, in seconds. For example, start 1000, total 600 and
                // now 1300 give a remainTime of 300.
                remainTime = progress.StartTime + progress.TotalTime - nowTime;

                // Called once immediately so the time label and bar are filled without waiting for
                // the first tick.
                OnSecond(nowTime);
            }

        }
    }

    private void HandleEffect(int techId)
    {
        //科技发生改变, 设置特效时只需要对科技大类id处理就可以
        int tree = techId / 100;
        if (tree != 0)
        {
            AddEffect(tree);
        }
        else
        {
            var trees = TechMgr.Instance.CfgTreeList;
            // With no researching tech, all tree effects are cleared.
            trees.ForEach(x => slotMap[x].SetEffect(false));
        }
    }


    private void SetResearchingNode(bool v)
    {
        // The state is written only when it differs from the current value, which avoids repeated
        // activation calls on every tick.
        if (Trans[researchingNode].activeSelf != v)
        {
            Trans[researchingNode].activeSelf = v;
        }

        if (Trans[noResearchLab].activeSelf == v)
        {
            Trans[noResearchLab].activeSelf = !v;
        }
    }

    //添加特效
    private void AddEffect(int tree)
    {
        var trees = TechMgr.Instance.CfgTreeList;
        for (int i = 0; i < trees.Count; ++i)
        {
            var current = trees[i];
            // Turns on the effect only for the matching slot. A tree id that is not in the list
            // leaves every effect off.
            slotMap[current].SetEffect(current == tree);
        }
    }

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(uc.transform);
    }

    private void OnSecond(int serverTime)
    {
        //这里用来刷新研究中的图标
        if (remainTime <= 0)
        {
            SetResearchingNode(false);
            return;
        }
        Trans[progressTime].text = DataUtil.SecondsFormat(remainTime);
        // Fraction of time elapsed. For example, total 600 and remain 300 give a value of 0.5.
        Trans[progress].slider.value = (totalTime - remainTime) * 1.0f / totalTime;
        remainTime--;
    }

    protected override void OnEnable()
    {
        // OnSecond is subscribed only while the window is enabled, and OnDisable removes it, so a
        // hidden window does not count down.
        TimeDataMgr.Instance.OnSecondEvent += OnSecond;
    }

    protected override void OnDisable()
    {
        TimeDataMgr.Instance.OnSecondEvent -= OnSecond;
    }
}
