/*
 * Fight report mail page. ReFreshView reads the fight report and classifies the mail type as
 * attack or defence, win or lose. It builds an LRInfos pair with the attacker on the left for
 * attack types and the defender on the left otherwise. The pair is drawn into the main actors,
 * wave summary, resource gain, lion and troop attribute parts. The detail button passes the same
 * pair and type to MailFightDetailWnd. lr and type stay as the last successful refresh left them.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class MailFightReportWnd2 : MailSecondaryWindowBase
{
    const string detailBtn = "scrollViewBg/scrollView/content/detailBtn";
    const string partTotalWave = "scrollViewBg/scrollView/content/MailFightTotalWave";
    const string partSoliderAttr = "scrollViewBg/scrollView/content/MailFightSoldierAttrs";
    const string MailFightMainActors = "scrollViewBg/scrollView/content/MailFightMainActors"; 
    const string partLions = "scrollViewBg/scrollView/content/MailFightLions";
    const string partResGain = "scrollViewBg/scrollView/content/MailResGainPart";
    const string resultLabel = "tiao/resultLabel"; 
 
    /// <summary>
    /// Stays null until a refresh with a fight report, which keeps the detail button inert.
    /// </summary>
    LRInfos lr;
    FightReportType type;

    public enum FightReportType
    {
        /// <summary>
        /// HandleType never returns None; unknown mail types fall back to AttackWin.
        /// </summary>
        None,//错误类型
        AttackWin,//进攻胜利
        AttackLose,//进攻失败
        DefenceWin,//防守胜利
        DefenceLose,//防守失败
    }

    protected override void OnInit()
    {
        Trans.Init(detailBtn, partTotalWave, partSoliderAttr, MailFightMainActors, partLions,partResGain,resultLabel);
        base.OnInit();
        Trans[detailBtn].text = UIUtil.XLAT("BattleDetails", true, true);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        Trans[detailBtn].onClick = OnDetailBtn;
    }

    void OnDetailBtn()
    {
        // Only opens the detail window after a refresh has built lr; the window is pushed first
        // and then drawn.
        if (lr != null)
        {
            var wnd = Singleton<UIMgr>.Instance.PushUI<MailFightDetailWnd>("Prefabs/UI/Panel/MailSystem/MailFightDetail Panel", UIMgr.Layer.UI);
            wnd.DrawView(lr, type);
        }
    }

    public override void ReFreshView(MailBase vo)
    {
        base.ReFreshView(vo);

        var info = vo.mail.content.fight_report;
        // Without a fight report, only the base refresh runs, and lr and type keep their earlier
        // values.
        if (info == null)
        {
            return;
        }
        type = HandleType(vo);

        SetTitleName(titleLabel, vo.Cfg.Title);
        Trans[resultLabel].activeSelf = false;
        lr = new LRInfos();
        // For example MAIL_BATTLE_MASSACRE_LOSE maps to AttackLose, so attack goes on the left and
        // AttackLeft is true.
        if (type == FightReportType.AttackWin || type == FightReportType.AttackLose)
        {
            lr.left = info.attack;
            lr.right = info.defence;
            lr.AttackLeft = true;
        }
        else
        {
            lr.left = info.defence;
            lr.right = info.attack;
            lr.AttackLeft = false;
        }

        // The first two children of the main actors node are the left and right panels, in that
        // order.
        MailFightMainActorInfo mainA = Trans[MailFightMainActors].transform.GetChild(0).GetComponent<MailFightMainActorInfo>();
        MailFightMainActorInfo mainB = Trans[MailFightMainActors].transform.GetChild(1).GetComponent<MailFightMainActorInfo>();
        mainA.DrawPart(lr.left);//左侧
        mainB.DrawPart(lr.right);//右侧

        var header = Trans[partTotalWave].GetComponent<MailFightTotalWave>();
        header.DrawPart(lr);

        var resGain = Trans[partResGain].GetComponent<MailResGainPart>();
        resGain.SetTitle(UIUtil.XLAT("ResourceChange"));
        // Resource changes come only from the left side's reward and the part is hidden when that
        // list is missing or empty.
        if (lr.left.reward != null && lr.left.reward.items != null && lr.left.reward.items.Count != 0)
        {
            resGain.DrawPart(lr.left.reward.items);
        }
        else
        {
            resGain.gameObject.SetActive(false);
        }

        var lion = Trans[partLions].transform;
        // Hidden only when neither side has pet info; otherwise both sides are drawn, possibly
        // with one null.
        if (lr.left.petinfo == null && lr.right.petinfo == null)
        {
            lion.gameObject.SetActive(false);
        }
        else
        {
            lion.Find("head").GetComponentInChildren<UILabel>().text = UIUtil.XLAT("Lion", true);
            // Children 1 and 2 of the lion node are the left and right panels.
            MailFightLionInfo lionLeft = lion.GetChild(1).GetComponent<MailFightLionInfo>();
            MailFightLionInfo lionRight = lion.GetChild(2).GetComponent<MailFightLionInfo>();
            lionLeft.DrawPart(lr.left.petinfo);
            lionRight.DrawPart(lr.right.petinfo);
        }

        var attrs = Trans[partSoliderAttr].GetComponent<MailFightSoldierAttrs>();
        attrs.SetHead(UIUtil.XLAT("TroopAttribute", true));
        attrs.DrawPart(lr);

        // Layout runs after all parts are drawn or hidden, because hiding a part changes the
        // table's height.
        Trans[content].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }

    /// <summary>
    /// Maps the raw mail type in three-way groups to the four report kinds; any type outside these
    /// twelve falls back to AttackWin.
    /// </summary>
    FightReportType HandleType(MailBase vo)
    {
        int t = vo.mail.content.type;
        if (t == (int)MAIL_TYPE.MAIL_BATTLE_ATTACK_VICTORY
            || t == (int)MAIL_TYPE.MAIL_BATTLE_MASSACRE_VICTORY
            || t == (int)MAIL_TYPE.MAIL_BATTLE_FIGHTING_NPC_VIC)
        {
            return FightReportType.AttackWin;
        }
        else if (t == (int)MAIL_TYPE.MAIL_BATTLE_ATTACK_DEFEAT
            || t == (int)MAIL_TYPE.MAIL_BATTLE_MASSACRE_LOSE
            || t == (int)MAIL_TYPE.MAIL_BATTLE_FIGHTING_NPC_LOSE)
        {
            return FightReportType.AttackLose;
        }
        else if (t == (int)MAIL_TYPE.MAIL_BATTLE_DEFEND_VICTORY
            || t == (int)MAIL_TYPE.MAIL_BATTLE_MIDDLE_ASSAULT
            || t == (int)MAIL_TYPE.MAIL_BATTLE_MONSTER_ATTACK)
        {
            return FightReportType.DefenceWin;
        }
        else if (t == (int)MAIL_TYPE.MAIL_BATTLE_DEFEND_DEFEAT
            || t == (int)MAIL_TYPE.MAIL_BATTLE_SIEGE_DEFENSE_DEFEAT
            || t == (int)MAIL_TYPE.MAIL_BATTLE_MONSTER_OCCUPY)
        {
            return FightReportType.DefenceLose;
        }
        return FightReportType.AttackWin;
    }

    public void DeActiveShareBtn()
    {
        // Turns the share button grey.
        UIUtil.SetBtnGray(Trans[shareBtn], true);
    }

    /// <summary>
    /// The left and right fighters as drawn; AttackLeft records whether the left one is the
    /// attacker.
    /// </summary>
    public class LRInfos
    {
        public bool AttackLeft = true;
        public MailFighterInfo left, right;
    }
}
