/*
 * One allied member row in the army detail list, showing an icon, a name and a troop total, with a
 * button that expands a TowerDisplaySoldier of that member's pet and soldiers. InitView stores the
 * member data and config; OnMore later toggles the detail part. The detail is drawn only on the
 * first expansion and afterwards just shown or hidden. After each toggle the row resizes its own
 * widget and raises OnSwitchMore so the owner can re-lay out its table.
 */
using System;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class TowerMassMemberInfo : FindNoder
{
    const string icon = "icon";
    const string nameLbl = "nameLbl";
    const string troopsLbl = "troopsLbl";
    const string moreBtn = "moreBtn";
    const string detail = "detail";
    UIWidget wrap;
    TowerDisplaySoldier detailCmp;
    public event Action OnSwitchMore;
    bool moreFlag;
    private PetInfo petInfo;
    private System.Collections.Generic.List<SoldierInfo> list;
    private int pid;
    int index;
    WarningItemPB cfg;
    bool exact = true;
    /// <summary>
    /// The wrap widget's pivot is set to Top so that changing its height on expand or collapse
    /// moves the bottom edge and the top stays in place.
    /// </summary>
    protected override void OnInit()
    {
        Trans.Init(icon, nameLbl, troopsLbl, moreBtn);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.Top;
        detailCmp = Trans[detail].GetComponent<TowerDisplaySoldier>();
        detailCmp.gameObject.SetActive(false);
        Trans[moreBtn].onClick = OnMore;
        Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;
    }

    public void InitView()
    {
        
    }

    /// <summary>
    /// The index counter makes drawing happen once: the first time the row is expanded, index goes
    /// from 0 to 1, and later toggles skip drawing so soldier items are not cloned twice. If a
    /// config is present, exactness comes from SoldierInfo == 2; otherwise the exact field is used,
    /// which InitView sets to true.
    /// </summary>
    void OnMore()
    {
        moreFlag = !moreFlag;
        detailCmp.gameObject.SetActive(moreFlag);
        SetDetailSprState(moreFlag);
        if (moreFlag && index == 0)
        {
            if (cfg != null)
            {
                detailCmp.Draw(petInfo, list, pid, cfg.SoldierInfo == 2);
            }
            else
            {
                detailCmp.Draw(petInfo, list, pid, exact);
            }
            index++;
        }
        UpdateWrapWidget();
        if (OnSwitchMore != null)
        {
            OnSwitchMore();
        }
    }


    void UpdateWrapWidget()
    {
        // The wrap widget is on this transform and counts in the measured bounds. Shrinking it
        // first keeps its old expanded height from holding the row open when it collapses.
        wrap.height = 2;

        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)b.size.x;
        wrap.height = (int)b.size.y;
    }

    /// <summary>
    /// Only stores the member's pet, soldiers and id for the later lazy draw. The icon comes from
    /// PlayerImageTable using the member's icon id, and the labels use NGUI bold and color tags.
    /// </summary>
    internal void InitView(ActionPlayerLst p, WarningItemPB cfg = null)
    {
        this.cfg = cfg;
        UITransContainer c = Trans;
        c[icon].spriteName = TableDataMgr.GetTable<PlayerImageTable>().GetData(p.bit_player.icon).Icon;
        Trans[nameLbl].text = "[B]"+p.bit_player.name + "[/B]";
        Trans[troopsLbl].text = "[F5F0B7]" + UIUtil.XLAT("TroopAmt") + "[-] : [FFFFFF]"+ p.total_num.ToString() + "[-]";
        petInfo = p.lion_info;
        list = p.soldiers;
        pid = p.bit_player.id;
        exact = true;
        SetDetailSprState(false);
    }


    int CalSoldierAmt(TroopInfo info)
    {
        int realAmount = 0;
        for (int i = 0; i < info.soldiers.Count; i++)
        {
            realAmount += info.soldiers[i].num;
        }
        return realAmount;
    }

    void SetDetailSprState(bool bState)
    {
        #region 改为三角
        // Expanded and collapsed states use different sprites, each resized to pixel-perfect. The
        // collapsed sprite is then scaled to 70%.
        if (bState)
        {
            Trans[moreBtn].spriteName = "TY_ZhiYinXiaYiBu";
            Trans[moreBtn].widget.MakePixelPerfect();
        }
        else
        {
            Trans[moreBtn].spriteName = "TY_JianTouR";
            Trans[moreBtn].widget.MakePixelPerfect();
            Trans[moreBtn].sprite.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        #endregion
    }
}
