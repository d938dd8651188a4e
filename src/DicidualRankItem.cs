/*
 * Row of the personal gold-activity ranking list, drawn by a LoopTool. InitView maps its 1-based
 * index to an entry in ActivityDataMgr.MyGoldActivityRankInfo. It shows a trophy sprite for ranks
 * 1 to 3 and a number label for every other rank, marks the row whose rank equals MyGoldRank, and
 * fills the avatar, name and points. Rows are reused, so every branch sets the visibility of both
 * rank widgets and the mark.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class DicidualRankItem : LoopItem
{
    private const string rankNumSpr = "rankNumSpr";

    private const string rankNumLbl = "rankNumLbl";

    private const string headIconSpr = "headIconSpr";

    private const string nameLbl = "nameLbl";

    private const string integralNumLbl = "integralNumLbl";

    private const string markSpr = "markSpr";

    protected override void OnInit()
    {
        Trans.Init(new string[]
        {
            DicidualRankItem.rankNumSpr,
            DicidualRankItem.rankNumLbl,
            DicidualRankItem.headIconSpr,
            DicidualRankItem.nameLbl,
            DicidualRankItem.integralNumLbl,
            DicidualRankItem.markSpr
        });
    }

    protected override void InitView(int index)
    {
        // The index is 1-based, so row 1 reads element 0; an index of 0 would fall outside the
        // list.
        GoldActivityInfo goldActivityInfo = Singleton<ActivityDataMgr>.Instance.MyGoldActivityRankInfo[index - 1];
        switch (goldActivityInfo.rank)
        {
            case 1:
                {
                    this.Trans[DicidualRankItem.rankNumSpr].activeSelf = true;
                    this.Trans[DicidualRankItem.rankNumSpr].sprite.spriteName = "TY_JiangBei01";
                    this.Trans[DicidualRankItem.rankNumLbl].activeSelf = false;
                    break;
                }
            case 2:
                {
                    this.Trans[DicidualRankItem.rankNumSpr].activeSelf = true;
                    this.Trans[DicidualRankItem.rankNumSpr].sprite.spriteName = "TY_JiangBei02";
                    this.Trans[DicidualRankItem.rankNumLbl].activeSelf = false;
                    break;
                }
            case 3:
                {
                    this.Trans[DicidualRankItem.rankNumSpr].activeSelf = true;
                    this.Trans[DicidualRankItem.rankNumSpr].sprite.spriteName = "TY_JiangBei03";
                    this.Trans[DicidualRankItem.rankNumLbl].activeSelf = false;
                    break;
                }
            // Covers ranks 4 and above, and also zero or negative ranks.
            default:
                {
                    this.Trans[DicidualRankItem.rankNumSpr].activeSelf = false;
                    // Wraps the rank in label markup, so rank 7 becomes "[B]7[-]".
                    this.Trans[DicidualRankItem.rankNumLbl].text = string.Format("[B]{0}[-]", goldActivityInfo.rank.ToString());
                    this.Trans[DicidualRankItem.rankNumLbl].activeSelf = true;
                    break;
                }
        }

        // Compares rank numbers, not player identity, so the mark goes on whichever row has the
        // same rank as MyGoldRank. When MyGoldRank is 0, no row with a positive rank matches.
        if (goldActivityInfo.rank == Singleton<ActivityDataMgr>.Instance.MyGoldRank)
        {
            this.Trans[DicidualRankItem.markSpr].activeSelf = true;
        }
        else
        {
            this.Trans[DicidualRankItem.markSpr].activeSelf = false;
        }
        // When the icon id is not in PlayerImageTable, the head sprite keeps whatever a reused row
        // showed before.
        PlayerImagePB data = TableDataMgr.GetTable<PlayerImageTable>().GetData(goldActivityInfo.icon);
        if (data != null)
        {
            this.Trans[DicidualRankItem.headIconSpr].sprite.spriteName = data.Icon;
        }
        this.Trans[DicidualRankItem.nameLbl].text = string.Format("[b]{0}[-]", goldActivityInfo.name);
        this.Trans[DicidualRankItem.integralNumLbl].text = goldActivityInfo.integral.ToString();
    }

    public DicidualRankItem()
    {
    }
}
