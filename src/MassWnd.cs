/*
 * A full-screen list of mass and war rows. RefreshView creates one row per report in
 * MassDataMgr.FightingLst. CreateItem picks the MassItem or MassComItem template, registers
 * mass-behaviour rows in MassDataMgr.Dict by id and records other ids in comIds. While the window
 * is enabled, pushes add rows for new ids and destroy registered rows on removal; updates to
 * existing rows are left to the rows themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using PureMVC.Patterns;

/// <summary>
/// 我的集结 Main
/// </summary>
public class MassWnd : UIFullScreen
{
    public const string close_btn = "top/closeBtn";
    public const string back_btn = "top/backBtn";
    public const string title_lbl = "top/nameLbl";

    public const string record_btn_lbl = "containerBottom/recordBtn/lbl";

    public const string table = "scrollview/table";
    public const string scrollview = "scrollview";
    // Item Path
    public const string com_item_path = "scrollview/table/itemCom";
    public const string mass_item_path = "scrollview/table/itemMass";

    public const string record_btn = "containerBottom/recordBtn";


    // Item Game Object
    private GameObject GO;

    // Ids of the rows already built that are not kept in the dictionary
    private readonly HashSet<int> comIds = new HashSet<int>();

    protected override void OnInit()
    {
        Trans.Init();

        InitEvent();
    }

    public override void OnPreClose()
    {
        MassProxy.Instance.SendDisableSubReq();
    }


    private void Start()
    {
        InitView();
    }

    private void InitView()
    {
        Trans[title_lbl].text = UIUtil.XLAT("Mass");
        Trans[record_btn_lbl].text = UIUtil.XLAT("WarRecord");
    }

    private void InitEvent()
    {
        Trans[close_btn].onClick = base.OnCloseBtnClick;
        Trans[back_btn].onClick = base.OnBackBtnClick;
        Trans[record_btn].onClick = () =>
            {
                AppFacade.Instance.SendNotification("ShowFightRecordPanel");
            };
    }

    protected override void OnEnable() 
    {
        GlobalEventMgr.Instance.AddListener<FightingReport>("MassFightPushMsg", HandlePush);
    }

    protected override void OnDisable()
    {
        // With the listener removed, pushes that arrive while the window is disabled neither add
        // nor remove rows.
        GlobalEventMgr.Instance.RemoveListener<FightingReport>("MassFightPushMsg", HandlePush);
    }

    /// <summary>
    /// 处理推送信息
    /// </summary>
    private void HandlePush( FightingReport Data)
    {
        var dict = MassDataMgr.Instance.Dict;
        // A report with an unknown id builds a new row unless it is a removal or a row already built.
        if (dict.ContainsKey(Data.id) == false)
        {
            if (MassDataMgr.Instance.IsRemove(Data) || comIds.Contains(Data.id)) return;
            GameObject item = CreateItem(Data);
            ComUtil.AttachIdentity(Trans[table].transform, item.transform);
            // Only the table is relaid out here, so adding a row keeps the scroll position;
            // Reposition also resets the scroll view.
            Trans[table].table.Reposition();
        }
        else if (MassDataMgr.Instance.IsRemove(Data))
        {
            // Only rows in Dict can be removed by a push; rows recorded in comIds stay. The row is
            // hidden first because Unity applies Destroy at the end of the frame.
            GameObject item = dict[Data.id];
            item.SetActive(false);
            dict.Remove(Data.id);
            Destroy(item);
            Reposition();
        }
    }

    /// <summary>
    /// 根据服务请求下来的自己发起的集结列表信息刷新界面
    /// </summary>
    public void RefreshView()
    {
        var lst = MassDataMgr.Instance.FightingLst;
        var count = lst.Count;
        for (int i = 0; i < count; i++)
        {
            FightingReport Data = lst[i];
            GameObject item = CreateItem(Data);
            ComUtil.AttachIdentity(Trans[table].transform, item.transform);
        }

        // The table is laid out once, after all rows are attached.
        Reposition();
    }

    public void Reposition()
    {
        Trans[table].table.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    /// <summary>
    /// 通过Data类型创建Item
    /// </summary>
    private GameObject CreateItem( FightingReport Data)
    {
        var instance = MassDataMgr.Instance;
        // These two sets decide later push handling: Dict holds rows that a removal push can
        // destroy, and comIds holds ids a push must not duplicate.
        if (instance.IsCorrespondMassItem(Data.action_type))
        {
            GO = Transform.Instantiate(Trans[mass_item_path].gameObject);
            GO.SetActive(true);
            MassItem item = ComUtil.GetSafeComponent<MassItem>(GO);
            item.RefreshView(Data);

            if (instance.IsMassBehavior(Data.action_type))
            {
                // 我发起的集结Item添加到字典中
                if (instance.Dict.ContainsKey(Data.id))
                {
                    // On a repeated id the first row stays registered. The new row is still
                    // returned and attached, but it is untracked.
                    Debuger.LogError("MassDataMgr Mass ID Repeated");
                }
                else
                {
                    instance.Dict[Data.id] = GO;
                }
            }
            else
            {
                comIds.Add(Data.id);
            }
        }
        else // Com/Union
        {
            GO = Transform.Instantiate(Trans[com_item_path].gameObject);
            GO.SetActive(true);
            MassComItem item = ComUtil.GetSafeComponent<MassComItem>(GO);
            item.RefreshView(Data);
            comIds.Add(Data.id);
        }

        // GO is a shared field overwritten on each call, so callers use the returned object.
        return GO;
    }
}
