/*
 * One row of the soldier selection list, showing a soldier's icon, name and level. The player
 * picks an amount with plus and minus buttons or a slider. Each change is clamped, then broadcast
 * globally as a PvtItemVO so listeners can update totals, and the amount label and slider are
 * redrawn.
 */
using UnityEngine;
using SoltaTo.PB.Table;

public class PvtSelItem : MonoBehaviour
{
    const string avatar_spr = "soldierSpr";
    const string name_lbl = "nameLbl";
    const string inc_btn = "incBtn";
    const string dec_btn = "decBtn";
    const string slider = "slider";
    const string amt_lbl = "amtSpr/lbl";
    const string lv_lbl = "lvLbl";

    UITransContainer Trans;

    int selAmt;
    PvtItemVO VO = new PvtItemVO();

    public int ID { get; set; }
    public int Top { get; set; }

    public void Init(int id, int top)
    {
        // Order matters: InitView reads ID, so InitData must run before it.
        InitTrans();
        InitData(id, top);
        InitView();
    }

    void InitTrans()
    {
        Trans = new UITransContainer(this.transform);
        Trans.Init(new[] { avatar_spr, name_lbl, inc_btn, dec_btn, slider, lv_lbl });

        InitEvent();
    }

    void InitView()
    {
        SoldierPB vo = Singleton<PvtSoldierMgr>.Instance.ST.GetData(ID);

        Trans[avatar_spr].spriteName = vo.Icon;
        Trans[name_lbl].text = UIUtil.XLAT(vo.Name);
        Trans[lv_lbl].text = vo.Lv.ToString();
    }

    void InitEvent()
    {
        Trans[inc_btn].onClick = OnIncBtnClick;
        Trans[dec_btn].onClick = OnDecBtnClick;
        Trans[slider].sliderOnChange = OnSliderChange;
    }

    void InitData(int id, int top)
    {
        ID = id;
        Top = top;
    }

    #region 事件回调 -----------------------------------------------------

    void OnDecBtnClick()
    {
        selAmt = selAmt - 1 >= 0 ? selAmt - 1 : selAmt;

        Refresh();
    }

    void OnIncBtnClick()
    {
        // The cap is the smaller of the soldier's remaining count and Top; at the cap the amount
        // stays unchanged.
        int maxSelAmt = Mathf.Min(Singleton<PvtSoldierMgr>.Instance.GetSurplus(ID), Top);
        selAmt = selAmt + 1 <= maxSelAmt ? selAmt + 1 : selAmt;
        Refresh();
    }

    void OnSliderChange()
    {
        // The slider value is scaled by Top and then capped: value 0.5 with Top 10 gives 5, which
        // is cut to 3 if only 3 remain.
        int v = Mathf.RoundToInt(Trans[slider].sliderValue * Top);

        int max = Mathf.Min(Singleton<PvtSoldierMgr>.Instance.GetSurplus(ID), Top);
        selAmt = v <= max ? v : max;

        Refresh();
    }

    void Refresh()
    {
        BroadMsg();
        RefreshView();
    }

    void BroadMsg()
    {
        // The same VO instance is reused for every broadcast.
        VO.ID = ID;
        VO.SelAmt = selAmt;
        Singleton<GlobalEventMgr>.Instance.Broadcast<PvtItemVO>("update_private_soldier_amt", VO);
    }

    void RefreshView()
    {
        Trans[amt_lbl].text = selAmt.ToString();
        Trans[slider].slider.Set((float)selAmt / Top, false);
    }
    #endregion
}
