/*
 * Renders one row of the union announcement list. The row index, minus one, selects a notice pack
 * from UnionDataMgr. The row shows the notice time and a message built from the localized
 * announcement-table entry whose id equals the notice type. Each type from 1 to 4 also sets its
 * own icon.
 */
using UnityEngine;

public class UnionAnnouncementItem : LoopItem
{
    private string timeLbl = "timeLbl";
    private string sigSpr = "timeLbl/signBgSpr";
    private string msgLbl = "msgLbl";

    protected override void OnInit()
    {
        Trans.Init(msgLbl, timeLbl, sigSpr);
    }

    protected override void InitView(int index)
    {
        // Row index 1 reads notice pack 0.
        var unionNoticePack = Singleton<UnionDataMgr>.Instance.GetUnionNoticePack(index - 1);
        var tableData = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.UnionAoonuncementTable>();
        // With no pack the labels keep whatever they showed before.
        if (unionNoticePack == null) return;
        Trans[timeLbl].text = msgTime(unionNoticePack.time);
        // Only types 1 to 4 set the message and icon; any other type updates just the time label.
        if (unionNoticePack.type == 1)
        {
            var item = tableData.GetDataById(1);
            if (item != null)
            {
                Trans[msgLbl].text = string.Format(UIUtil.XLAT(item.Key), unionNoticePack.strs[0]);
                Trans[sigSpr].spriteName = "TY_TuiChu";
            }
        }
        else if (unionNoticePack.type == 2)
        {
            var item = tableData.GetDataById(2);
            if (item != null)
            {
                Trans[msgLbl].text = string.Format(UIUtil.XLAT(item.Key),unionNoticePack.strs[0]);
                Trans[sigSpr].spriteName = "TY_JiaRu";
            }
        }
        else if (unionNoticePack.type == 3)
        {
            var item = tableData.GetDataById(3);
            if (item != null)
            {
                // Type 3 reads strs[0], strs[1] and strs[3], so its string array needs at least
                // four entries.
                Trans[msgLbl].text = string.Format(UIUtil.XLAT(item.Key),
                    unionNoticePack.strs[0], unionNoticePack.strs[1], unionNoticePack.strs[3]);
                Trans[sigSpr].spriteName = "TY_LianMengduizhan";
            }
        }
        else if (unionNoticePack.type == 4)
        {
            var item = tableData.GetDataById(4);
            if (item != null)
            {
                Trans[msgLbl].text = string.Format(UIUtil.XLAT(item.Key),
                    unionNoticePack.strs[0]);
                Trans[sigSpr].spriteName = "TY_LianMengWar";
            }
        }
    }

    /// <summary>
    /// Converts a server timestamp to local clock time by subtracting the elapsed seconds from
    /// DateTime.Now, e.g. a notice 300 seconds old shows the local time five minutes ago, in
    /// DateTime's default format.
    /// </summary>
    string msgTime(int second)
    {
        int dt = Singleton<TimeDataMgr>.Instance.ServerTime - second;
        var timeSpan = System.TimeSpan.FromSeconds(dt);
        return (System.DateTime.Now - timeSpan).ToString();
    }
}
