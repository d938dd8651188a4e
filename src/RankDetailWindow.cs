/*
 * A full-screen list of one ranking, drawn from RankDataCenter when the window starts. The header
 * shows the viewer's own rank and a title and value caption chosen by rankState and the lord or
 * union rank type. The LoopTool then gets the row count, with a no-data tip shown when that count
 * is zero. RankDataCenter must hold the chosen list and types before Start runs.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
public class RankDetailWindow : UIFullScreen
{
	private const string close_btn = "Top/CloseButton";

	private const string back_btn = "Top/BackButton";

	private const string title_lbl = "Top/NameLabel";

	private const string rank_lbl = "Top/RankLbl";

	private const string name_lbl = "Top/NameLbl";

	private const string val_desc_lbl = "Top/ValDescLbl";

	private const string loop_tool_path = "ScrollView/LoopTool";

	private const string no_data_lbl = "NoDataTip";

	private LoopTool loopTool;

	protected override void OnInit()
	{
		this.Trans.Init(new string[]
		{
			"Top/CloseButton",
			"Top/NameLabel",
			"Top/RankLbl",
			"Top/NameLbl",
			"Top/ValDescLbl"
		});
		// Without a LoopTool, init returns before the close and back buttons get handlers.
		this.loopTool = this.Trans["ScrollView/LoopTool"].GetComponent<LoopTool>();
		if (null == this.loopTool)
		{
			Debuger.LogError("RankDetailWindow OnInit() No Find loopTool", new object[0]);
			return;
		}
		this.Trans["Top/CloseButton"].onClick = new EventDelegate.Callback(this.OnCloseBtnClick);
		this.Trans["Top/BackButton"].onClick = new EventDelegate.Callback(this.OnBackBtnClick);
	}

	private void InitView()
	{
		this.InitTopView();
		this.InitItemView();
	}

	private void InitTopView()
	{
		// A stored 0 reads as 1 through the MyRank format, and -1 uses a separate text.
		if (Singleton<RankDataCenter>.Instance.rank == -1)
		{
			this.Trans["Top/RankLbl"].text = UIUtil.XLAT("GoldActivity_Txt05", true, true);
		}
		else
		{
			this.Trans["Top/RankLbl"].text = string.Format(UIUtil.XLAT("MyRank", true, true), Singleton<RankDataCenter>.Instance.rank + 1);
		}
		if (Singleton<RankDataCenter>.Instance.rankState == RankState.Lord)
		{
			// Rank types not listed here leave the title and caption unchanged.
			switch (Singleton<RankDataCenter>.Instance.lordRankType)
			{
			case LordRankType.LordPower:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("LordPower", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("PlayerPower", false, false);
				break;
			case LordRankType.LordEliminate:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("LordEliminateScore", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("EliminateScore", false, false);
				break;
			case LordRankType.LordCastle:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("LordCastleLv", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("Grade", false, false);
				break;
			case LordRankType.LordLv:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("LordLv", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("Grade", false, false);
				break;
			}
		}
		else
		{
			switch (Singleton<RankDataCenter>.Instance.unionRankType)
			{
			case UnionRankType.UnionPower:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("UnionPower", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("PlayerPower", false, false);
				break;
			case UnionRankType.UnionEliminate:
				this.Trans["Top/NameLabel"].text = UIUtil.XLAT("UnionEliminateScore", false, false);
				this.Trans["Top/ValDescLbl"].text = UIUtil.XLAT("EliminateScore", false, false);
				break;
			}
		}
		if (Singleton<RankDataCenter>.Instance.GetDataCount() == 0)
		{
			this.Trans["NoDataTip"].activeSelf = true;
			// Wraps the text in bold BBCode tags.
			this.Trans["NoDataTip"].text = "[B]" + UIUtil.XLAT("NoDataTip", false, false) + "[-]";
		}
		else
		{
			this.Trans["NoDataTip"].activeSelf = false;
		}
	}

	private void InitItemView()
	{
		// Only the row count is passed here; rows read their own data from RankDataCenter.
		this.loopTool.Init(Singleton<RankDataCenter>.Instance.GetDataCount(), null);
	}

	private void Start()
	{
		this.InitView();
	}
}
