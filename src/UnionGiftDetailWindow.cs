/*
 * Popup that shows one gift's details from a CheckGiftVO: the sender's icon and name (or an
 * anonymous label), the gift description, the received count against the table's Num, one pooled
 * row per receiver, and the gold left. The remaining gold is the table Gold minus every receiver's
 * gold_num. The data classes declared after the window carry gift data between the data center,
 * proxy and views.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

class UnionGiftDetailWindow : UIPopup
{
    const string headIconSpr = "headIconSpr";
    const string playerNameLbl = "headIconSpr/playerNameLbl";
    const string deslbl = "deslbl";
    const string receivedRewardNumLbl = "middleSpr/receivedRewardNumLbl";
    const string remainGoldLbl = "middleSpr/remainGoldLbl";
    const string scrollview = "ScrollView";
    const string grid = "ScrollView/Grid";
    const string titleLabel = "topSpr/titleLbl";

    public UnionGiftDetailWindow()
    {

    }

    protected override void OnInit()
    {
        Trans.Init(headIconSpr, playerNameLbl, deslbl, receivedRewardNumLbl, remainGoldLbl, scrollview, grid);
    }

    public void InitWindow(CheckGiftVO vo)
    {
        Trans[titleLabel].text = UIUtil.XLAT("PersonalGift", true);
        // If the gift ID or icon ID has no table row, the method returns early and only the title
        // has been set.
        UnionGiftPB unionGiftPB = TableDataMgr.GetTable<UnionGiftTable>().GetData(vo.gift_id);
        if (unionGiftPB == null)
        {
            return;
        }
        List<ReceivedPlayerItem> receivedPlayerItem = vo.receivedPlayerItem;
        int remainGold = unionGiftPB.Gold;

        PlayerImagePB playerImagePB = TableDataMgr.GetTable<PlayerImageTable>().GetData(vo.icon_id);
        if (playerImagePB == null)
        {
            return;
        }

        Trans[headIconSpr].spriteName = playerImagePB.Icon;

        if (vo.anonymity_state == false)
        {
            Trans[playerNameLbl].text = vo.player_name + UIUtil.XLAT("WhoSBox");
        }
        else
        {
            Trans[playerNameLbl].text = UIUtil.XLAT("AnonymousPeopleSBox");
        }

        Trans[deslbl].text = UIUtil.XLAT(unionGiftPB.GiftNote);
        // e.g. 3 received of Num 5 shows "3/5" followed by the localized suffix.
        Trans[receivedRewardNumLbl].text = vo.received_player_num + "/" + unionGiftPB.Num + UIUtil.XLAT("HBenReceived");

        for (int i = 0; i < receivedPlayerItem.Count; i++)
        {
            // Each receiver row is loaded from the UI pool, attached under the grid, and linked to
            // the scroll view so dragging a row scrolls the list.
            GameObject go = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionGift/receivedGoldItem", ResourceMgr.PoolType.ui);
            ComUtil.AttachIdentity(Trans[grid].transform, go.transform);
            go.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            // With anonymity on, only the first row hides its name. Both branches subtract that
            // row's gold, e.g. Gold 100 with receivers at 30 and 50 leaves 20.
            if (vo.anonymity_state && i == 0)
            {
                go.GetComponent<ReceivedGoldItem>().InitItem(receivedPlayerItem[i], true);
                remainGold = remainGold - receivedPlayerItem[i].gold_num;
            }
            else
            {
                go.GetComponent<ReceivedGoldItem>().InitItem(receivedPlayerItem[i], false);
                remainGold = remainGold - receivedPlayerItem[i].gold_num;
            }
        }
        Trans[remainGoldLbl].text = UIUtil.XLAT("RemainingMoney") + remainGold;
        // A remainder of 2 or less is shown as "0"; e.g. 2 shows "0" and 3 shows "3".
        if (remainGold <= 2)
        {
            Trans[remainGoldLbl].text = UIUtil.XLAT("RemainingMoney") + "0";
        }
        // Rows are laid out first and then the scroll position is reset, so the view starts at the
        // top of the new layout.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        // The PreClose broadcast is what the detail mediator listens for to clear its View.
        Broadcast(PreClose);
    }

}
/// <summary>
/// Pairs a server gift item with its UnionGiftTable row; UnionGiftDataCenter.UpdateGiftItem builds
/// one per gift with a table row, keyed by unique_id.
/// </summary>
public class UnionGiftItemData
{
    /// <summary>
    /// 公会礼包实体
    /// </summary>
    public UnionGiftItem unionGiftItem;

    /// <summary>
    /// 公会礼包表
    /// </summary>
    public UnionGiftPB unionGiftPB;
}
/// <summary>
/// NetUnion  UnionGiftProxy   
/// </summary>
public class GetUnionGiftByTwoID
{
    /// <summary>
    /// 发送者ID
    /// </summary>
    public int playerID = 0;
    /// <summary>
    /// 礼包ID
    /// </summary>
    public int giftID = 0;
}

/// <summary>
/// 查看公会礼包信息
/// </summary>
public class CheckGiftVO
{
    /// <summary>
    /// 发送者姓名
    /// </summary>
    public string player_name;
    /// <summary>
    /// 礼包ID
    /// </summary>
    public int gift_id = 0;
    /// <summary>
    /// 已领取人数
    /// </summary>
    public int received_player_num = 0;
    /// <summary>
    /// 列表 已领取玩家姓名，金额
    /// </summary>
    public List<ReceivedPlayerItem> receivedPlayerItem = new List<ReceivedPlayerItem>();
    /// <summary>
    /// 是否匿名（个人礼包用）
    /// </summary>
    public bool anonymity_state = false;
    /// <summary>
    /// 玩家头像ID
    /// </summary>
    public int icon_id = 0;
}

/// <summary>
/// 奖励记录VO
/// </summary>
public class RewardRecordVO
{
    /// <summary>
    /// 奖励信息
    /// </summary>
    public List<ReceiveRecordItem> recordItemList = new List<ReceiveRecordItem>();
}
