/*
 * Full-screen garrison list with a label showing garrison total over limit and a table of rows
 * cloned from a template ReinForceDetailItem inside that table. InitReinforcesInfo sets the label
 * and then builds one row per player, recording each row in the VO's ItemObjDic so the mediator
 * can later remove it by player id. After rows are created, the table and scroll view are reset on
 * the next frame; removals and row expand toggles only reposition the table. Closing broadcasts
 * PreClose to the mediator.
 */
using UnityEngine;
using SoltaTo.Map.UI;

public class ReinforceInfoWindow : UIFullScreen
{
    public const string BackButton = "Top/BackButton";
    public const string CloseButton = "Top/CloseButton";
    public const string NameLabel = "Top/NameLabel";
    const string LabelForceNum = "SpriteForceNum/LabelForceNum";

    const string ScrollView = "ScrollView";
    const string UITable = "ScrollView/UITable";
    const string itemPrefab = "ScrollView/UITable/ReinForceDetailItem";
    ReinForceDetailItem cmp;
    
    protected override void OnInit()
    {
        Trans.Init(BackButton,CloseButton ,LabelForceNum, ScrollView, UITable,NameLabel);
        InitEvent();
        Trans[NameLabel].text = UIUtil.XLAT("Embassy", true, false);
        cmp = Trans[itemPrefab].GetComponent<ReinForceDetailItem>();
    }

    void Start()
    {}

    void InitEvent()
    {
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[CloseButton].onClick = OnCloseBtnClick;
    }

    /// <summary>
    /// 更新驻军人数
    /// </summary>
    /// <param name="totalForceNum">已驻军总人数</param>
    /// <param name="limit">驻军上限</param>
    public void UpdateForceNum(int totalForceNum, int limit)
    {
        // The localized prefix is followed by ":total/limit", e.g. 300 and 1000 give ":300/1000".
        Trans[LabelForceNum].text = string.Format(UIUtil.XLAT("dashiguan01", false, false)+":{0}/{1}", totalForceNum, limit);
    }

    /// <summary>
    /// 生成其他玩家的增援部队
    /// </summary>
    public void InitReinforcesInfo(ReinForceVO vo)
    {
        UpdateForceNum(vo.TotalReinForceNum, vo.ReinForceLimit);
        CreateReinforceDetailItems(vo);
    }

    public void CreateReinforceDetailItems(ReinForceVO vo)
    {
        // A null VO logs and returns, so InitReinforcesInfo must already have read the counts from
        // a non-null VO.
        if (vo == null || vo.ReinPlayerForces == null)
        {
            Debuger.LogError("该玩家的部队信息丢失!!!!!");
            return;
        }

        for (int i = 0; i < vo.ReinPlayerForces.Count; i++)
        {
            // Each row is a copy of the template; the template object itself stays in the table.
            GameObject go = GameObject.Instantiate<GameObject>(Trans[itemPrefab].gameObject);
            ComUtil.Attach(Trans[UITable].transform, go.transform);
            ReinForceDetailItem view = go.GetComponent<ReinForceDetailItem>();
            go.gameObject.SetActive(true);

            ReinPlayerForceVO prvo = vo.ReinPlayerForces[i];
            // Add throws on a duplicate player id, which stops the loop with only part of the rows
            // built.
            vo.ItemObjDic.Add(prvo.PlayerId, go);

            view.InitReinforceDetailInfo(vo.ReinPlayerForces[i]);
            // Expanding or collapsing a row changes its height, so the handler repositions the
            // table.
            view.OnSwitchMore += OnSwitchMore;
        }

        TimeDataMgr.Instance.ExecuteForNextFrame(ResetTableAndScrollView);
    }

    void OnSwitchMore()
    {
        Trans[UITable].table.Reposition();
    }

    /// <summary>
    /// 重置 table 的位置.在个数发生改变的时候调用
    /// </summary>
    public void ResetTablePos()
    {
        Trans[UITable].table.Reposition();
    }

    public void ResetTableAndScrollView()
    {
        Trans[UITable].table.Reposition();
        Trans[ScrollView].scrollView.ResetPosition();
    }


    public void RemoveOneItem(GameObject obj)
    {
        // DestroyImmediate removes the row at once, so a ResetTablePos called right afterwards
        // lays out the table without it; Destroy would wait until the end of the frame.
        GameObject.DestroyImmediate(obj);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
    
    /// <summary>
    /// 自测测试开关
    /// </summary>
    public void Test()
    {
        // An empty VO shows 0/0 and builds no rows.
        ReinForceVO vo = new ReinForceVO();
        InitReinforcesInfo(vo);
    }
}
