/*
 * Renders a successful spy report mail as a stack of pooled section views under the window's
 * content table. The recon table row chosen by the report's level decides which sections appear
 * and whether totals are shown as approximate. Each section view is loaded from the UI pool and
 * attached under content. When the window is about to close, it returns them to the pool before
 * broadcasting PreClose. ReFreshView lays out the table once all sections are attached.
 */
using System.Collections.Generic;

using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MailSeeSuccessWindow : MailSecondaryWindowBase, IPoolRelease
{
    public const string resultLabel = "tiao/resultLabel";

    #region 基本

    public MailSeeSuccessWindow() : base() { }

    protected override void OnInit()
    {
        // Registers this window's own label before the base setup runs. Its text is set only once,
        // after that setup.
        Trans.Init(resultLabel);
        base.OnInit();

        Trans[resultLabel].text = UIUtil.XLAT("Mail_zhenchachenggong", true, false);
    }

    public override void OnPreClose()
    {
        ReleaseToPool();
        Broadcast(PreClose);
    }

    public override void ReFreshView(MailBase vo)
    {
        base.ReFreshView(vo);

        SetTitleName(titleLabel, vo.Cfg.Title);

        MailSpyInfo info = vo.mail.content.spy_report;
        // Without a spy report or a matching recon row, nothing is added and the table is not
        // repositioned.
        if (info == null) return;

        ReconItemPB reconCfg = TableDataMgr.GetTable<ReconItemTable>().GetData(info.lv);
        if (reconCfg == null) return;

        MailSpyPlayerInfo playerInfo = info.player_info;
        // The lord header, with icon, name and position, is drawn whenever the report has passed
        // both checks.
        MailDisplayLord lord = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayLord.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources)
            .GetComponent<MailDisplayLord>();
        ComUtil.AttachIdentity(Trans[content].transform, lord.transform);
        string iconName = MailMgr.GetHeroIcon(playerInfo.icon);
        lord.Draw(iconName, playerInfo.name, playerInfo.pos);

        if (reconCfg.ResourceNum > 0)
        {
            // A ResourceNum of exactly 1 passes true as the approximate flag to the resource view,
            // and larger values pass false.
            bool approsimate = (reconCfg.ResourceNum == 1);
            MailDisplayRes res = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayRes.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources)
                .GetComponent<MailDisplayRes>();
            ComUtil.AttachIdentity(Trans[content].transform, res.transform);
            res.Draw(UIUtil.XLAT("ResGain", false, false), null, null, info.base_res, info.field_res, approsimate);
        }

        if (reconCfg.WallHp > 0)
        {
            MailDisplayAttr wallHp = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayAttr.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources)
                .GetComponent<MailDisplayAttr>();
            ComUtil.AttachIdentity(Trans[content].transform, wallHp.transform);

            // The wall line shows the localized caption followed by the current and maximum wall
            // HP, as in "caption 800/1000".
            string total = string.Format("{0} {1}/{2}", UIUtil.XLAT("DefCityVal", false, false), playerInfo.wall_hp, playerInfo.wall_hp_max);
            wallHp.Draw(total, null, null, null, true);
        }

        // Each of the three troop groups uses its own pair of recon columns, one for the total
        // mode and one for the detail mode.
        DrawSoldier(UIUtil.XLAT("TotalTroops", false, false),
            info.soldiers, reconCfg.SoldierNum, reconCfg.SoldierInfo, info.soldier_num);

        DrawSoldier(UIUtil.XLAT("AidInfo", false, false),
            info.reinforcements, reconCfg.Aids, reconCfg.AidsInfo, info.reinforcement_num);

        DrawSoldier(UIUtil.XLAT("TrapInfo", false, false),
            info.traps, reconCfg.TrapNum, reconCfg.TrapInfo, info.trap_num);

        // Each attribute section appears only when its recon column is above 0 and the report
        // holds a non-null list for it.
        if (reconCfg.HeroAttr > 0)
        {
            DrawAttr(UIUtil.XLAT("Lord Attribute", false, false), info.hero_attrs);
        }

        if (reconCfg.ScieAttr > 0)
        {
            DrawAttr(UIUtil.XLAT("Technolegy Attribute", false, false), info.technology_attrs);
        }

        if (reconCfg.PetAttr > 0)
        {
            DrawAttr(UIUtil.XLAT("Lion Attribute", false, false), info.beast_attrs);
        }

        if (reconCfg.EquipAttr > 0)
        {
            DrawAttr(UIUtil.XLAT("Equipment Attribute", false, false), info.equipment_attrs);
        }

        Trans[content].table.Reposition();
    }

    // config 等于0，显示无信息 1显示简略信息 大于1显示详细信息
    void DrawSoldier(string titile, List<SoldierInfo> list, int totalMode, int detailMode, int totalNum)
    {
        // Example: totalMode 1 with totalNum 1500 puts "≈" before the formatted number, while
        // totalMode 2 shows the number without the sign. detailMode becomes a flag that is true
        // only when it equals exactly 1.
        if (totalMode > 0)
        {
            MailDisplayAttr view = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayAttr.PrefabPath,ResourceMgr.PoolType.ui, LoadType.Resources)
                .GetComponent<MailDisplayAttr>();
            ComUtil.AttachIdentity(Trans[content].transform, view.transform);
            string totalStr = DataUtil.NumberFormat(totalNum);
            totalStr = GetAboutValue(totalStr, totalMode == 1);
            string label = string.Format("{0} {1}", titile, totalStr);
            view.DrawSolider(label, null, null, list, detailMode == 1);
        }
    }

    /// <summary>
    /// Returns src prefixed with "≈" when the flag is true, and src unchanged otherwise.
    /// </summary>
    string GetAboutValue(string src, bool exact = false)
    {
        if (exact)
        {
            return string.Format("≈{0}", src);
        }
        return src;
    }

    void DrawAttr(string title, List<AttrKV> list)
    {
        if (list == null) return;

        MailDisplayAttr view = Singleton<ResourceMgr>.Instance.LoadObject(MailDisplayAttr.PrefabPath, ResourceMgr.PoolType.ui, LoadType.Resources)
                .GetComponent<MailDisplayAttr>();
        ComUtil.AttachIdentity(Trans[content].transform, view.transform);
        view.Draw(title, null, null, list, true);
    }

    int GetTotal(List<SoldierInfo> list)
    {
        int total = 0;
        for (int i = 0; i < list.Count; i++)
        {
            total += list[i].num;
        }

        return total;
    }

    #endregion

    public void ReleaseToPool()
    {
        UIUtil.ReleaseUIObj(Trans[content].transform, true);
    }
}
