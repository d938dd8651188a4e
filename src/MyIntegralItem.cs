/*
 * Row of the points-rule list on the main tab. It formats the localized description of the n-th
 * activity row for the player's subactivity, using that row's target number and points.
 */
using System.Collections.Generic;
using SoltaTo.PB.Table;

public class MyIntegralItem : LoopItem
{
    private const string describeLbl = "describeLbl";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            MyIntegralItem.describeLbl
        });
    }

    protected override void InitView(int index)
    {
        // Goes on only when the table has rows for state 101, while the rows shown come from the
        // player's subactivity lookup.
        if (TableDataMgr.GetTable<GoldActivityTable>().GetDataByState(101) != null)
        {
            List<GoldActivityPB> dataByState = TableDataMgr.GetTable<GoldActivityTable>().GetDataByState(Singleton<ActivityDataMgr>.Instance.MyGoldActivityInfo.subactivity);
            // The index is 1-based. Rows past the end of the list keep their old text.
            if (index - 1 < dataByState.Count)
            {
                GoldActivityPB goldActivityPB = dataByState[index - 1];
                this.Trans[MyIntegralItem.describeLbl].text = string.Format(UIUtil.XLAT(goldActivityPB.Desc, false, false), goldActivityPB.TargetNumber, goldActivityPB.TargetPoint);
            }
        }
    }
}
