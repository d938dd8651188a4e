/*
 * Fills a monster battle report window: a first-clear marker, a win or defeat label, the monster
 * display, the loss details and, after a win only, a prop reward part. On a first clear, the
 * first-clear reward items are listed before the regular rewards. The prop part is told how many
 * leading entries to tag. The content table is repositioned after every refresh that has a report.
 * On close, the monster display is returned to its pool before the base close runs.
 */
using System;
using SoltaTo.PB.Proto;
using System.Collections.Generic;

public class MailMonsterWnd : MailSecondaryWindowBase
{
	private const string resultLab = "result/resultLab";
	private const string firstSpr = "result/firstSpr";

	private const string part_monster = "scrollViewBg/scrollView/content/MailDisplayMonster";
	private const string part_detail = "scrollViewBg/scrollView/content/MailDisplayLoseDetail";
	private const string part_prop = "scrollViewBg/scrollView/content/MailPropGainPart";

	protected override void InitEvent()
	{
		base.InitEvent();

		// The result nodes are registered here because this class has no OnInit override. Base
		// OnInit calls InitEvent after its own Trans.Init.
		Trans.Init(new string[] { resultLab, firstSpr });
	}

	public override void ReFreshView(MailBase vo)
	{
		base.ReFreshView(vo);

		SetTitleName(titleLabel, "NpcReport");

		MailMonsterInfo info = vo.mail.content.monster_report;
		if (info == null) { return; }

		// The marker follows the is_frist flag on every refresh, so it is hidden again for a
		// report that is not a first clear.
		Trans[firstSpr].activeSelf = info.is_frist;
		Trans[resultLab].text = info.is_win ? UIUtil.XLAT("Win") : UIUtil.XLAT("Defeat");

		MailDisplayMonster monsterPart = Trans[part_monster].GetComponent<MailDisplayMonster>();
		monsterPart.Draw(info);

		MailDisplayLoseDetail loseDetailPart = Trans[part_detail].GetComponent<MailDisplayLoseDetail>();
		loseDetailPart.Draw(info);

		//只有胜利后才有部队获得汇报
		if (info.is_win)
		{
			MailPropGainPart propPart = Trans[part_prop].GetComponent<MailPropGainPart>();

			List<ItemsField> tempList = new List<ItemsField>();
			// First-clear items go first, so firstRewardItems.Count tells DrawPart which leading
			// entries get the first-kill tag. For example, 2 first items plus 3 regular ones give
			// 5 entries, and only indexes 0 and 1 are tagged.
			if (info.is_frist && info.first_reward != null)
			{
				//将打通奖励和常规奖励同步显示在一起 
				var firstRewardItems = info.first_reward.items;
				tempList.AddRange(firstRewardItems);

				if (info.reward != null && info.reward.items != null && info.reward.items.Count != 0)
				{
					tempList.AddRange(info.reward.items);
				}

				if (tempList.Count != 0)
				{
					propPart.SetTitle(UIUtil.XLAT("PVE_Desc09"));
					propPart.DrawPart(tempList, firstRewardItems.Count);
				}
				else
				{
					Trans[part_prop].activeSelf = false;
				}
			}
			else
			{
				if (info.reward != null && info.reward.items != null && info.reward.items.Count != 0)
				{
					tempList.AddRange(info.reward.items);
				}

				if (tempList.Count != 0)
				{
					propPart.SetTitle(UIUtil.XLAT("PVE_Desc09"));
					propPart.DrawPart(tempList);
				}
				else
				{
					Trans[part_prop].activeSelf = false;
				}
			}
		}
		else
		{
			Trans[part_prop].activeSelf = false;
		}

		//重排
		Trans[content].table.Reposition();
	}

	/// <summary>
	/// The monster display is returned to its pool before base.OnPreClose broadcasts PreClose.
	/// </summary>
	public override void OnPreClose()
	{
		
		MailDisplayMonster monsterPart = Trans[part_monster].GetComponent<MailDisplayMonster>();
		monsterPart.ReleaseToPool();

		base.OnPreClose();
	}
}
