/*
 * Fills the pet row inside the detail block: name with grade, power, and an icon from
 * LionCharacterTable. RefreshView stores the troop id. The detail button later sends
 * ShowLionAttrWnd with that id and SoldierDataMgr's current attribute type.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class LionItem : MapItemBase
{
    private const string name_lbl = "nameLbl";
    private const string desc_lbl = "descLbl";
    private const string detail_btn = "detailBtn";
    private const string lion_spr = "lionSpr";

    /// <summary>
    /// Troop id from the last RefreshView; it is 0 until then.
    /// </summary>
    private int mID = 0;

    public void InitTrans()
    {
        // Skips InitBase once Trans exists, so the click handler is wired only once.
        if (Trans == null)
        {
            InitBase();
        }
    }

    public override void InitEvent()
    {
        // The lambda reads mID when clicked, so it always uses the latest refreshed id.
        Trans[detail_btn].onClick = () =>
        {
            AppFacade.Instance.SendNotification("ShowLionAttrWnd", mID, SoldierDataMgr.Instance.CurLionAttrType);
        };
    }

    public void RefreshView(int ID, PetInfo LionBaseInfo)
    {
        mID = ID;
        RefreshName(LionBaseInfo);
        RefreshDesc(LionBaseInfo);
        RefreshLionSpr(LionBaseInfo);
    }

    private void RefreshName(PetInfo LionBaseInfo)
    {
        // For name "A" with lv 3, the label reads A, then the Grade text, a colon and 3 in
        // brackets.
        Trans[name_lbl].text = LionBaseInfo.name + "(" + "Grade".XLAT() + ":" + LionBaseInfo.lv.ToString() + ")";
    }

    private void RefreshDesc(PetInfo LionBaseInfo)
    {
        Trans[desc_lbl].text = "LionPower".XLAT() + ":" + LionBaseInfo.power;
    }

    private void RefreshLionSpr(PetInfo LionBaseInfo)
    {
        LionCharacterPB LionCharacterData = TableDataMgr.GetTable<LionCharacterTable>().GetData(LionBaseInfo.character_cfg_id);
        // A missing config is logged and the previous sprite is kept.
        if (LionCharacterData == null)
        {
            Debuger.LogError("LionItem RefreshLionSpr() No Find Data! {0}", LionBaseInfo.character_cfg_id);
            return;
        }
        Trans[lion_spr].spriteName = LionCharacterData.Icon;
    }
}
