/*
 * Row of the ranking reward window. It reads the reward rows for the type in
 * RankAwardMediator.rankAward, shows the rank range of its row, and fills up to five fixed item
 * slots.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class RankAwardItem : LoopItem
{
    private const string No1Lbl = "No1Spr/No1Lbl";

    private const string Grid = "Grid";

    private const string boxShowitem = "Grid/boxShowitem";

    private const string boxShowitem1 = "Grid/boxShowitem1";

    private const string boxShowitem2 = "Grid/boxShowitem2";

    private const string boxShowitem3 = "Grid/boxShowitem3";

    private const string boxShowitem4 = "Grid/boxShowitem4";

    /// <summary>
    /// Slot paths in display order, so the loop index matches the reward item index.
    /// </summary>
    private string[] boxShowItems = new string[5];

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            RankAwardItem.No1Lbl,
            RankAwardItem.Grid,
            RankAwardItem.boxShowitem,
            RankAwardItem.boxShowitem1,
            RankAwardItem.boxShowitem2,
            RankAwardItem.boxShowitem3,
            RankAwardItem.boxShowitem4
        });
        boxShowItems[0] = RankAwardItem.boxShowitem;
        boxShowItems[1] = RankAwardItem.boxShowitem1;
        boxShowItems[2] = RankAwardItem.boxShowitem2;
        boxShowItems[3] = RankAwardItem.boxShowitem3;
        boxShowItems[4] = RankAwardItem.boxShowitem4;
    }

    protected override void InitView(int index)
    {
        // The table state comes from the static rankAward, which the tab button sets just before
        // the window opens.
        List<GoldActivityRewardPB> dataByState = TableDataMgr.GetTable<GoldActivityRewardTable>().GetDataByState((int)RankAwardMediator.rankAward);
        if (index - 1 < dataByState.Count)
        {
            List<ItemField> items = dataByState[index - 1].Reward.Items;
            // RequiredRanking holds the first and last rank of the band; when they are equal it
            // shows "No.1", otherwise something like "No.4-10".
            int num = dataByState[index - 1].RequiredRanking[0];
            int num2 = dataByState[index - 1].RequiredRanking[1];
            if (num == num2)
            {
                this.Trans[RankAwardItem.No1Lbl].text = string.Format("No.{0}", num);
            }
            else
            {
                this.Trans[RankAwardItem.No1Lbl].text = string.Format("No.{0}-{1}", num, num2);
            }
            // Item count of this reward row; with seven items, only the first five are shown
            // because the loop stops at the number of slots.
            int count = dataByState[index - 1].Reward.Items.Count;
            // Only five slots exist; unused slots are hidden when a recycled row has
            // fewer items.
            for (int i = 0; i < boxShowItems.Length; i++)
            {
                if (i < count)
                {
                    this.Trans[boxShowItems[i]].activeSelf = true;
                    this.Trans[boxShowItems[i]].GetComponent<BoxShowItem>().UpdateView(items[i]);
                }
                else
                {
                    this.Trans[boxShowItems[i]].activeSelf = false;
                }
            }
        }
    }
}
