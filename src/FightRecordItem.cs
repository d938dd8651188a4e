/*
 * Fills one row of the scrolling fight-record list. InitView looks up the record for the row and
 * converts it into a FightRecordVO through MassDataMgr. It then hands that object to four refresh
 * steps, which set the attack/defense icon, the win/defeat labels for both sides, the two names
 * and the time. Each step writes to a child widget found through Trans by one of the path
 * constants declared here.
 */
using System.Text;

//战斗记录 - 每一条记录的Item

/// <summary>
/// 风格如下:
///         攻防图标                  时间                       
///        胜/负        玩家名字   |   敌人名字         胜/负
/// </summary>
public class FightRecordItem : LoopItem
{
    private const string state_spr = "stateSpr";
    private const string member_state_lbl = "memberStateLbl";
    private const string member_name_lbl = "memberNameLbl";
    private const string enemy_state_lbl = "enemyStateLbl";
    private const string enemy_name_lbl = "enemyNameLbl";
    private const string time_lbl = "timeLbl";

    /// <summary>
    /// The loop index is shifted down by one before lookup, so row index 1 reads record 0.
    /// </summary>
    protected override void InitView(int index)
    {
        var vo = Singleton<MassDataMgr>.Instance.GetFightRecordByIndex(index - 1);
        var fightVO = Singleton<MassDataMgr>.Instance.CreateFightRecordVO(vo);

        RefreshAtkDefSpr(fightVO);
        RefreshStateLbl(fightVO);
        RefreshNameLbl(fightVO);
        RefreshTimeLbl(fightVO);
    }

    void RefreshTimeLbl(FightRecordVO VO)
    {
        Trans[time_lbl].text = DataUtil.GetTimeConvert(VO.CreateTime);
    }

    void RefreshNameLbl(FightRecordVO VO)
    {
        // Each side's text is the union name in parentheses, added only when one is set, followed
        // by the player name; e.g. union "U" and name "Bob" give "(U)Bob", and an empty union
        // gives "Bob".
        StringBuilder member = new StringBuilder();
        if (!string.IsNullOrEmpty(VO.MemberUnionName))
        {
            member.Append("(" + VO.MemberUnionName + ")");
        }
        member.Append(VO.MemberName);

        StringBuilder enemy = new StringBuilder();
        if (!string.IsNullOrEmpty(VO.EnemyUnionName))
        {
            enemy.Append("(" + VO.EnemyUnionName + ")");
        }
        enemy.Append(VO.EnemyName);

        UIUtil.GetRestrictedString(member.ToString(), Trans[member_name_lbl].label);
        UIUtil.GetRestrictedString(enemy.ToString(), Trans[enemy_name_lbl].label);
    }

    void RefreshStateLbl(FightRecordVO VO)
    {
        // The two sides always get opposite results: the winning side gets Win in one color tag
        // and the other side gets Defeat in another, with [-] closing each color.
        if (VO.IsMemberWin)
        {
            Trans[member_state_lbl].text = string.Format("[4f8dc1ff]{0}[-]", UIUtil.XLAT("Win"));
            Trans[enemy_state_lbl].text = string.Format("[d25555]{0}[-]", UIUtil.XLAT("Defeat"));
        }
        else
        {
            Trans[member_state_lbl].text = string.Format("[d25555]{0}[-]", UIUtil.XLAT("Defeat"));
            Trans[enemy_state_lbl].text = string.Format("[4f8dc1ff]{0}[-]", UIUtil.XLAT("Win"));
        }
    }

    void RefreshAtkDefSpr(FightRecordVO VO)
    {
        if (VO.IsAttack)
        {
            Trans[state_spr].spriteName = MassConst.AttackSprite;
        }
        else
        {
            Trans[state_spr].spriteName = MassConst.DefenseSprite;
        }
    }
}
