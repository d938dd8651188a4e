/*
 * Fills a gathering report window from the mail's resource report: the position, the building's
 * level, name and icon from the world table, the gather time, the amount left, and the resource
 * and prop gain parts. The position is kept in posData so that a later click on the position label
 * can forward it to the map mark manager. Each missing piece (report, table row, adapter, gain
 * part) ends the refresh early. An early return leaves the later widgets as they were and skips
 * the closing layout reset. Otherwise the content table is repositioned and the scroll view reset.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailGatherWnd : MailSecondaryWindowBase
{
    private const string resInfo = "scrollViewBg/scrollView/content/resInfo";
    private const string resGainPart = "scrollViewBg/scrollView/content/MailResGainPart";
    private const string propGainPart = "scrollViewBg/scrollView/content/MailPropGainPart";
    private const string lionNode = "scrollViewBg/scrollView/content/lionNode";
    private const string lionInfo = "scrollViewBg/scrollView/content/lionNode/lionInfo";

    private const string posLabel = "scrollViewBg/scrollView/content/resInfo/posLabel";
    private const string btb_res = "scrollViewBg/scrollView/content/resInfo/btb_res";
    private const string buildIcon = "scrollViewBg/scrollView/content/resInfo/buildIcon";
    private const string timeDuration = "scrollViewBg/scrollView/content/resInfo/timeDuration";
    private const string resRemain = "scrollViewBg/scrollView/content/resInfo/resRemain";

    protected override void OnInit()
    {
        // These paths are registered before base.OnInit because the base method goes on to call
        // InitEvent, and this class's InitEvent override binds posLabel under resInfo.
        Trans.Init(new string[] { resInfo, resGainPart, propGainPart, lionNode, lionInfo });
        base.OnInit();
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        Trans[posLabel].onClick = OnPosLabClick;
    }

    /// <summary>
    /// Does nothing until ReFreshView has stored a position, so a click before any report is shown
    /// is ignored.
    /// </summary>
    private void OnPosLabClick()
    {
        if (posData != null)
        {
            Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
        }
    }

    /// <summary>
    /// Position from the last report shown. ReFreshView sets it and OnPosLabClick reads it.
    /// </summary>
    private Position posData;
    public override void ReFreshView(MailBase vo)
    {
        base.ReFreshView(vo);

        SetTitleName(titleLabel, "GatherReport");

        // A mail with no resource report gets only what base.ReFreshView fills: button states and
        // the send time.
        MailResourceReport info = vo.mail.content.resource_report;
        if (info == null)
        {
            return;
        }
        var root = Trans;

        posData = info.pos;
        root[posLabel].text = Singleton<MailMgr>.Instance.FormatPosString(posData);

        int cfg_id = info.cfg_id;
        // Level, name and icon come from the world table row for cfg_id. With no row, nothing
        // below this point is updated.
        WorldPB data = TableDataMgr.GetTable<WorldTable>().GetData(cfg_id);
        if (data == null) { return; }

        BTBAdapter btbAdapter = root[btb_res].GetComponent<BTBAdapter>();
        if (btbAdapter == null) { return; }
        // For lv 3 this gives "[b]Lv.3 X[-]", where X is the translated table name.
        string btbname = string.Format("[b]Lv.{0} {1}[-]", data.lv, UIUtil.XLAT(data.Name));
        btbAdapter.SetTitle(btbname);

        //icon
        root[buildIcon].spriteName = data.Icon;

        // The translated CollectTips01 prefix is followed by the gather duration in seconds,
        // formatted by DataUtil.SecondsFormat.
        root[timeDuration].text = UIUtil.XLAT("CollectTips01") + DataUtil.SecondsFormat(info.time);

        // A remain_res of zero hides the remaining-amount label instead of showing a zero.
        if (info.remain_res != 0)
        {
            root[resRemain].text = UIUtil.XLAT("CollectTips02") + DataUtil.NumberFormatShort(info.remain_res);
        }
        else
        {
            root[resRemain].activeSelf = false;
        }

        //ResGainPart part fill
        //resGainPart SetTitle
        MailResGainPart resPart = root[resGainPart].GetComponent<MailResGainPart>();
        if (resPart == null)
        {
            return;
        }
        // Both parts get the same reward list. The resource part draws only asset-type items and
        // the prop part only prop-type items, each filtered by the item table PosType.
        if (info.reward != null)
        {
            resPart.SetTitle(UIUtil.XLAT("ResGain"));
            resPart.DrawPart(info.reward.items);
        }
        else
        {
            root[resGainPart].activeSelf = false;
        }

        //PropGainPart part fill
        MailPropGainPart propPart = root[propGainPart].GetComponent<MailPropGainPart>();
        if (propPart == null) { return; }

        if (info.reward != null)
        {
            propPart.SetTitle(UIUtil.XLAT("PropGain"));
            propPart.DrawPart(info.reward.items);
        }
        else
        {
            root[propGainPart].activeSelf = false;
        }

        //content reset layout
        root[content].table.Reposition();
        // The table is repositioned first, so the scroll view resets against the new content size.
        root[scrollView].scrollView.ResetPosition();
    }
}
