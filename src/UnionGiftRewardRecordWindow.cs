/*
 * Fills a popup with received gift records, newest first and capped at 100, and broadcasts
 * PreClose to listeners before it closes.
 */
using System.Collections.Generic;
using UnityEngine;

internal class UnionGiftRewardRecordWindow : UIPopup
{
    private const string scrollview = "ScrollView";
    private const string grid = "ScrollView/Grid";
    private const string titleLabel = "topSpr/titleLbl";
    private const string giftNameLabel = "middleSpr/giftNameLbl";
    private const string fromLabel = "middleSpr/fromLbl";
    private const string goldLabel = "middleSpr/goldLbl";

    public UnionGiftRewardRecordWindow() { }

    protected override void OnInit()
    {
        Trans.Init(grid, scrollview);
    }

    public void InitWindow(RewardRecordVO vo)
    {
        Trans[titleLabel].text = UIUtil.XLAT("History", true, false);
        Trans[giftNameLabel].text = UIUtil.XLAT("GiftName", false, false);
        Trans[fromLabel].text = UIUtil.XLAT("From", false, false);
        Trans[goldLabel].text = UIUtil.XLAT("Mine", false, false);
        List<SoltaTo.PB.Proto.ReceiveRecordItem> list = vo.recordItemList;
        // RECORD_MIN keeps only the last 100 records. With 130 records it is 30, so i runs from
        // 129 down to 30, which is 100 rows; with 40 records it is 0 and all of them show.
        int RECORD_MIN = list.Count - 100 < 0 ? 0 : list.Count - 100;
        for (int i = list.Count - 1; i >= RECORD_MIN; --i)
        {
            GameObject itemObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/UI/Panel/Union/UnionGift/rewardRecordItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(Trans[grid].transform, itemObj.transform);
            itemObj.GetComponent<UIDragScrollView>().scrollView = Trans[scrollview].scrollView;
            // The gift name shown in each row comes from UnionGiftTable, looked up by the record's
            // gift_id.
            SoltaTo.PB.Table.UnionGiftPB unionGiftPB = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.UnionGiftTable>().GetData(list[i].gift_id);
            if (unionGiftPB == null)
            {
                // A gift id missing from the table ends the method here, so the remaining records
                // and the grid layout calls below are not run.
                return;
            }
            itemObj.GetComponent<RewardRecordItem>().InitItem(list[i], unionGiftPB.GiftName);
        }
        // Lays out the grid once all rows are attached, then resets the scroll view to its start.
        Trans[grid].grid.Reposition();
        Trans[scrollview].scrollView.ResetPosition();
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
