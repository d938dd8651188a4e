/*
 * Fills a battle detail screen with both sides of a fight report. DrawView is called after the
 * window is pushed and receives the left/right fighter pair and report type built by
 * MailFightReportWnd2. The left fighter goes to the selfTeam part and the right fighter to the
 * enemyTeam part, each with opposite result flags. The content table and scroll view are then laid
 * out again.
 */
using UnityEngine;

public class MailFightDetailWnd : UIFullScreen
{
    const string closeBtn = "Top/CloseButton";
    const string backBtn = "Top/BackButton";
    const string titleSpr = "Top/NameLabel";
    const string scrollView = "scrollViewBg/scrollView";
    const string contentTable = "scrollViewBg/scrollView/content";
    const string selfTeam = "scrollViewBg/scrollView/content/selfTeam";
    const string enemyTeam = "scrollViewBg/scrollView/content/enemyTeam";

    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, scrollView, contentTable, enemyTeam);
        SetTitleName(titleSpr, "BattleDetails");
        InitEvent();
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = base.OnCloseBtnClick;
        Trans[backBtn].onClick = base.OnBackBtnClick;
    }

    public void DrawView(MailFightReportWnd2.LRInfos lr, MailFightReportWnd2.FightReportType type)
    {
        // Returns without drawing if either side is missing, so the parts keep whatever they
        // showed before.
        if (lr == null || lr.left == null || lr.right == null)
        {
            return;
        }
        // The flag is true for both attack types, AttackWin and AttackLose, where the left side is
        // the attacker; the enemy part always gets the opposite value.
        bool isWin = false;
        if (type == MailFightReportWnd2.FightReportType.AttackWin ||
           type == MailFightReportWnd2.FightReportType.AttackLose)
        {
            isWin = true;
        }

        var t = Trans[selfTeam].GetComponent<MailFightDetailTeamPart>();
        t.SetResult(isWin);
        t.DrawPart(lr.left);

        t = Trans[enemyTeam].GetComponent<MailFightDetailTeamPart>();
        t.SetResult(!isWin);
        t.DrawPart(lr.right);

        // The table is repositioned after both parts are drawn, because drawing changes their
        // sizes; the scroll view is then reset to its start.
        Trans[contentTable].table.Reposition();
        Trans[scrollView].scrollView.ResetPosition();
    }
}
