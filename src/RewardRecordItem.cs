/*
 * Shows one reward record row. The name argument goes through localization, the gold amount comes
 * from the record, and the sender's name is data.player_name, shown without localization.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

/// <summary>
/// 奖励记录item
/// </summary>
class RewardRecordItem : UIBase
{
    const string playerNamelbl = "nameLbl";
    const string fromLabel = "fromLbl";
    const string goldNumLbl = "goldLbl";

    public RewardRecordItem()
    {

    }

    protected override void OnInit()
    {
        Trans.Init(playerNamelbl, goldNumLbl, fromLabel);
    }

    public void InitItem(ReceiveRecordItem data, string name)
    {
        Trans[playerNamelbl].text = UIUtil.XLAT(name);
        Trans[goldNumLbl].text = data.gold_num.ToString();
        Trans[fromLabel].text = data.player_name;
    }
}
