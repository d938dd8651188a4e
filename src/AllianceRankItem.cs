/*
 * Fills one row of the guild points ranking from ActivityDataMgr.UnionGoldActivityRankInfo. The
 * proxy stores that list sorted by rank, so row 1 reads element 0. Ranks 1 to 3 show a trophy
 * sprite and other ranks show a number label. The mark sprite shows on the row whose rank equals
 * the player's guild rank.
 */
using UnityEngine;

public class AllianceRankItem : LoopItem
{
    const string rankNumSpr = "rankNumSpr";
    const string rankNumLbl = "rankNumLbl";
    const string headIconSpr = "headIconSpr";
    const string nameLbl = "nameLbl";
    const string integralNumLbl = "integralNumLbl";
    const string markSpr = "markSpr";

    protected override void OnInit()
    {
        Trans.Init(rankNumSpr, rankNumLbl, headIconSpr, nameLbl, integralNumLbl, markSpr);
    }

    protected override void InitView(int index)
    {
        var info = Singleton<ActivityDataMgr>.Instance.UnionGoldActivityRankInfo[index - 1];
        // Each branch sets the visibility of both the sprite and the label. A row drawn again for
        // another rank therefore shows only one of them.
        switch (info.rank)
        {
            case 1:
                Trans[rankNumSpr].activeSelf = true;
                Trans[rankNumSpr].sprite.spriteName = "TY_JiangBei01";
                Trans[rankNumLbl].activeSelf = false;
                break;
            case 2:
                Trans[rankNumSpr].activeSelf = true;
                Trans[rankNumSpr].sprite.spriteName = "TY_JiangBei02";
                Trans[rankNumLbl].activeSelf = false;
                break;
            case 3:
                Trans[rankNumSpr].activeSelf = true;
                Trans[rankNumSpr].sprite.spriteName = "TY_JiangBei03";
                Trans[rankNumLbl].activeSelf = false;
                break;
            default:
                Trans[rankNumSpr].activeSelf = false;
                Trans[rankNumLbl].text = string.Format("[B]{0}[-]", info.rank.ToString());
                Trans[rankNumLbl].activeSelf = true;
                break;
        }
        if (info.rank == Singleton<ActivityDataMgr>.Instance.MyGoldUNionRank)
        {
            Trans[markSpr].activeSelf = true;
        }
        else
        {
            Trans[markSpr].activeSelf = false;
        }
        // The icon number is appended to the prefix, so icon 3 gives "TY_QiZhi03".
        Trans[headIconSpr].sprite.spriteName = string.Format("TY_QiZhi0{0}", info.icon);        
        Trans[nameLbl].text = string.Format("[b]{0}[-]", info.name);
        Trans[integralNumLbl].text = info.integral.ToString();
    }
}
