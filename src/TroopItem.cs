/*
 * One troop row: shows the owner's name, total soldier count and avatar, plus a recall button on
 * the user's own troop. The detail button flips bShow and broadcasts a show or hide event carrying
 * this row's ID and Sort. SoldierWnd uses these to place the shared DetailItem, and the arrow
 * turns -90 degrees while open. Each enabled row also hears the show event, so opening one row
 * closes the arrow and flag of another open row.
 */
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TroopItem : MapItemBase
{
    private const string avatar_spr = "avatarSpr";
    private const string name_lbl = "nameLbl";
    private const string troop_lbl = "troopsLbl";
    private const string detail_btn = "detailBtn";
    private const string recall_btn = "recallBtn";
    private const string recall_lbl = "recallBtn/lbl";

    /// <summary>
    /// Player id, set by Refresh before the view is built.
    /// </summary>
    public int ID { get; set; }
    /// <summary>
    /// Table index written by SoldierWnd.RecordSort and used to place the detail block.
    /// </summary>
    public int Sort { get; set; }

    private bool bShow = false;  // 检查是否打开

    void OnEnable()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<TroopVO>("ShowTroopDetailItem", OnShowTroopDetailItem);

    }

    void OnDisable()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<TroopVO>("ShowTroopDetailItem", OnShowTroopDetailItem);

    }

    private void OnShowTroopDetailItem(TroopVO VO)
    {
        // The broadcasting row is skipped by its ID, and its bShow is still false when it sends
        // anyway.
        if (VO.ID != ID && bShow)
        {
            SetDetailSprState(false);
            bShow = !bShow;
        }
    }

    private void SetDetailSprState(bool bState)
    {
        if (bState)
        {
            Trans[detail_btn].transform.localRotation = Quaternion.Euler(0, 0, -90);
        }
        else
        {
            Trans[detail_btn].transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    public void Refresh(TroopInfo info)
    {
        // ID must be set before InitView, which checks IsSelf(ID) for the recall button.
        ID = info.pinfo.id;
        InitBase();
        InitView(info);
    }

    public override void InitEvent()
    {
        Trans[detail_btn].onClick = OnDetailBtnClick;

        Trans[recall_btn].onClick = delegate
        {
            // Sends the id of the building last clicked in SuperMineMgr, not this troop's id.
            MarchProxy.Instance.SendQuitEntityReq(SuperMineMgr.Instance.CurClickBuildID);
        };
    }

    private void OnDetailBtnClick()
    {
        if (!bShow)
        {
            // The flag flips after the broadcast, so handlers see the state before the click.
            Singleton<GlobalEventMgr>.Instance.Broadcast<TroopVO>("ShowTroopDetailItem", CreateVO());
        }
        else
        {
            Singleton<GlobalEventMgr>.Instance.Broadcast<TroopVO>("HideTroopDetailItem", CreateVO());
        }
        bShow = !bShow;
        SetDetailSprState(bShow);
    }

    private TroopVO CreateVO()
    {
        TroopVO VO = new TroopVO();
        VO.ID = ID;
        VO.Sort = Sort;

        return VO;
    }

    private void InitView(TroopInfo info)
    {
        // NGUI markup: [B] turns on bold and a hex tag sets color until [-].
        Trans[name_lbl].text = "[B]" + info.pinfo.name + "[/B]";
        Trans[recall_lbl].text = "[B]" + "Button1001".XLAT() + "[-]";
        // Sums every soldier's num; a troop with no soldiers shows 0.
        int amt = CalSoldierAmt(info);
        Trans[troop_lbl].text = "[F5F0B7]" + "TroopAmt".XLAT() + "[-]" + " : " + "[FFFFFF]" + amt.ToString() + "[-]"; // 命名规范就是好啊！本土化赠送

        if (UserDataMgr.Instance.IsSelf(ID))
            Trans[recall_btn].activeSelf = true;
        else
            Trans[recall_btn].activeSelf = false;

        Trans[avatar_spr].spriteName = TableDataMgr.GetTable<PlayerImageTable>().GetData(info.pinfo.icon).Icon;

        // Each refresh draws the arrow closed.
        SetDetailSprState(false);
    }

    private int CalSoldierAmt(TroopInfo info)
    {
        int amt = 0;
        for (int i = 0; i < info.soldiers.Count; i++ )
        {
            amt += info.soldiers[i].num;
        }

        return amt;
    }
}

/// <summary>
/// Payload of the show and hide detail events: the troop's player id and its row index.
/// </summary>
public class TroopVO
{
    public int ID { get; set; }
    public int Sort { get; set; }
}
