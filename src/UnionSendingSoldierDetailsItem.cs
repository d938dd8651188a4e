/*
 * Display item for one sent soldier entry: SetItem fills the name and count from a SoldierInfo and
 * its SoldierTable row.
 */
using UnityEngine;


/// <summary>
/// 军团赠送兵种详情Item
/// </summary>
public class UnionSendingSoldierDetailsItem : UIBase
{

    private const string soldierIcon = "soldierIcon"; //兵种图片
    private const string soldierName = "soldierName"; //兵种的名字
    private const string soldierNum = "soldierNum"; //兵种数量


    protected override void OnInit()
    {
        Trans.Init(new[] { soldierIcon, soldierName, soldierNum 
        });

        InitEvent();
    }

    /// <summary>
    /// 设置界面
    /// </summary>
    /// <param name="soldierInfo"></param>
    public void SetItem(SoltaTo.PB.Proto.SoldierInfo soldierInfo )
    {
        // cfg_id selects the table row; only its Name is used, as a localization key, while the
        // icon is a fixed sprite name.
        SoltaTo.PB.Table.SoldierPB data = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.SoldierTable>().GetData(soldierInfo.cfg_id);
      
        Trans[soldierIcon].spriteName = "TY_DiaoXiang";
        Trans[soldierName].text = UIUtil.XLAT(data.Name);
        Trans[soldierNum].text = soldierInfo.num.ToString();
    }


    private void Start()
    {

    }


    private void InitEvent()
    {
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
