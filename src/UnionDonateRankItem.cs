/*
 * Fills one row of a looping donation-rank list. OnInit registers the six child keys with Trans.
 * InitView fetches the row's UnionDonateRank from the proxy and passes its fields to RefreshView,
 * which sets the labels and icon and then the cup and the own-player tip.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionDonateRankItem : LoopItem
{
    #region Trans Key
    const string DonateLbl = "DonateLbl";
    const string IconSpr = "IconSpr";
    const string RankLbl = "RankLbl";
    const string NameLbl = "NameLbl";
    const string Tip = "Tip";
    const string CupSpr = "CupSpr";
    #endregion

    protected override void OnInit()
    {
        Trans.Init(DonateLbl, IconSpr, RankLbl, NameLbl, Tip, CupSpr);
    }

    protected override void InitView(int Index)
    {
        // The list index is one-based and the proxy data is zero-based, so index 1 reads entry 0
        // and is shown as rank 1.
        UnionDonateRank UDR = BaseProxy<UnionDonateRankProxy>.Instance.GetItemDataByIndex(Index - 1);
        if (UDR == null) return;

        RefreshView(UDR.icon_id, Index, UDR.player_name, UDR.score, UDR.user_id);
    }

    public void RefreshView(int IconID, int Rank, string Name, int Donate, int UserID)
    {
        UITransContainer T = Trans;

        T[RankLbl].text = Rank.ToString();
        T[NameLbl].text = Name;
        T[DonateLbl].text = DataUtil.NumberFormat(Donate);

        PlayerImagePB pib = TableDataMgr.GetTable<PlayerImageTable>().GetData(IconID);
        // An icon id missing from PlayerImageTable logs and returns here, before the rank cup and
        // the tip are set.
        if (pib == null)
        {
            Debuger.LogError("UnionDonateRankItem SetViewData() No Find Icon Data! {0}", IconID);
            return;
        }
        else
        {
            T[IconSpr].spriteName = pib.Icon;
        }

        SetRanking(Rank);
        EnableTip(UserDataMgr.Instance.IsSelf(UserID));
    }

    void EnableTip(bool visible)
    {
        Trans[Tip].activeSelf = visible;
    }

    void SetRanking(int Ranking)
    {
        // Ranks 1 to 3 hide the number label and show a cup sprite instead; rank 2 gives
        // "TY_JiangBei02". Any other rank shows the plain number.
        if (Ranking == 1 || Ranking == 2 || Ranking == 3)
        {
            Trans[RankLbl].activeSelf = false;
            Trans[CupSpr].activeSelf = true;
            Trans[CupSpr].spriteName = string.Format("TY_JiangBei0{0}", Ranking);
        }
        else
        {
            Trans[RankLbl].activeSelf = true;
            Trans[CupSpr].activeSelf = false;
        }
    }
}
