/*
 * Shows one player who received gold from a gift. It shows either that player's name or, when
 * isAnonymity is set, a localized anonymous label, and always shows the gold amount.
 */
using SoltaTo.PB.Proto;

/// <summary>
/// 已领取金币item
/// </summary>
class ReceivedGoldItem : UIBase
{
    const string playerNamelbl = "playerNamelbl";
    const string goldNumLbl = "goldNumLbl";

    public ReceivedGoldItem()
    {

    }

    protected override void OnInit()
    {
        Trans.Init(playerNamelbl, goldNumLbl);
    }

    public void InitItem(ReceivedPlayerItem data, bool isAnonymity)
    {
        Trans[playerNamelbl].text = isAnonymity ? UIUtil.XLAT("AnonymousLord") : data.received_player_name;
        Trans[goldNumLbl].text = data.gold_num.ToString();
    }

}
