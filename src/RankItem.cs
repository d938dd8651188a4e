/*
 * Draws one row of the rank list from RankDataCenter for a given index, as either a lord or a
 * union. Lord rows show player name, union tag, value and portrait. Union rows show tag plus name,
 * leader and flag, switching from the portrait frame to the union icon. Ranks one to three replace
 * the number with a cup sprite, and a tip marks the row that matches the viewer's own rank.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
internal class RankItem : LoopItem
{
	private const string rank_lbl = "RankLbl";

	private const string lord_icon_spr = "LordFrameSpr/LordIconSpr";

	private const string union_icon_spr = "UnionIconSpr";

	private const string name_1_lbl = "Name_1_Lbl";

	private const string name_2_lbl = "Name_2_Lbl";

	private const string val_lbl = "ValLbl";

	private const string tip = "Tip";

	private const string cup_spr = "CupSpr";

	private const string lord_frame_spr = "LordFrameSpr";

	private const string flag_spr = "FlagSpr";

	protected override void OnInit()
	{
		base.Trans.Init(new string[]
		{
			"RankLbl",
			"LordFrameSpr/LordIconSpr",
			"Name_1_Lbl",
			"Name_2_Lbl",
			"ValLbl",
			"Tip",
			"CupSpr"
		});
	}

	/// <summary>
	/// index goes straight to the GetXxxRankDataByIndex calls, which treat it as one-based.
	/// </summary>
	protected override void InitView(int index)
	{
		// num holds the displayed rank, Ranking plus one, and drives the cup choice below.
		int num = 0;
		if (Singleton<RankDataCenter>.Instance.rankState == RankState.Lord)
		{
			LordRankVO lordRankDataByIndex = Singleton<RankDataCenter>.Instance.GetLordRankDataByIndex(index);
			num = lordRankDataByIndex.Ranking + 1;
			this.Trans["RankLbl"].text = (lordRankDataByIndex.Ranking + 1).ToString();
			this.Trans["Name_1_Lbl"].text = UIUtil.GetBoldBBCodeString(lordRankDataByIndex.PlayerName);
			this.Trans["Name_2_Lbl"].text = string.Format("[B][4f8dc1]{0}[-][-]", lordRankDataByIndex.UnionAbbr);
			this.Trans["ValLbl"].text = DataUtil.NumberFormat(lordRankDataByIndex.Val);
			// A missing portrait entry only logs, and the sprite keeps its previous name.
			PlayerImagePB data = TableDataMgr.GetTable<PlayerImageTable>().GetData(lordRankDataByIndex.icon);
			if (data == null)
			{
				Debuger.LogError("RankItem InitView() No Find IconData {0}", new object[]
				{
					lordRankDataByIndex.icon
				});
			}
			else
			{
				this.Trans["LordFrameSpr/LordIconSpr"].spriteName = TableDataMgr.GetTable<PlayerImageTable>().GetData(lordRankDataByIndex.icon).Icon;
			}
			this.Trans["UnionIconSpr"].activeSelf = false;
			this.Trans["LordFrameSpr"].activeSelf = true;
			this.InitTipView(lordRankDataByIndex.Ranking, this.Trans["Tip"]);
		}
		else
		{
			UnionRankVO unionRankDataByIndex = Singleton<RankDataCenter>.Instance.GetUnionRankDataByIndex(index);
			num = unionRankDataByIndex.Ranking + 1;
			this.Trans["RankLbl"].text = (unionRankDataByIndex.Ranking + 1).ToString();
			this.Trans["Name_1_Lbl"].text = UIUtil.GetBoldBBCodeString("(" + unionRankDataByIndex.UnionAbbr + ")" + unionRankDataByIndex.UnionName);
			// The leader label and the leader name get separate colours inside one bold tag.
			this.Trans["Name_2_Lbl"].text = string.Format("[B][4f8dc1]{0}:[-] [b5b5b5]{1}[-][-]", UIUtil.XLAT("Leader", false, false), unionRankDataByIndex.UnionLeaderName);
			this.Trans["ValLbl"].text = DataUtil.NumberFormat(unionRankDataByIndex.Val);
			this.Trans["UnionIconSpr"].activeSelf = true;
			this.Trans["LordFrameSpr"].activeSelf = false;
			// Flag is an int, converted to text for the flag-name lookup.
			this.Trans["UnionIconSpr"].spriteName = Singleton<UnionDataMgr>.Instance.GetFlagName(unionRankDataByIndex.Flag.ToString());
			this.InitTipView(unionRankDataByIndex.Ranking, this.Trans["Tip"]);
		}
		// Example: Ranking 0 gives num 1, which hides the number and shows TY_JiangBei01; Ranking
		// 3 gives num 4 and shows the plain number.
		if (num == 1 || num == 2 || num == 3)
		{
			this.Trans["RankLbl"].activeSelf = false;
			this.Trans["CupSpr"].activeSelf = true;
			this.Trans["CupSpr"].spriteName = string.Format("TY_JiangBei0{0}", num);
			this.Trans["FlagSpr"].activeSelf = false;
		}
		else
		{
			this.Trans["RankLbl"].activeSelf = true;
			this.Trans["CupSpr"].activeSelf = false;
			this.Trans["FlagSpr"].activeSelf = true;
		}
	}

	private void InitTipView(int rank, UITransform transTip)
	{
		// Both values come unadjusted from RankDataCenter, so they are compared directly without
		// adding one.
		if (Singleton<RankDataCenter>.Instance.rank == rank)
		{
			transTip.activeSelf = true;
		}
		else
		{
			transTip.activeSelf = false;
		}
	}

	private new void Start()
	{
	}
}
