/*
 * Opens the rank detail window on show_rank_detail_win and forgets it when it closes. A repeated
 * notification while View is set does nothing. The PreClose listener clears View, so the next
 * notification creates a new window.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
public class RankDetailMediator : BaseMediator<RankDetailMediator, RankDetailWindow>
{
	public RankDetailMediator() : base(null)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			"show_rank_detail_win"
		};
	}

	public override void HandleNotification(INotification Notification)
	{
		switch (Notification.Name)
		{
		case "show_rank_detail_win":
			Notification.Receive(new Action(this.HandleShowRankDetailWin));
			break;
		}
	}

	private void AddEvent()
	{
		if (View)
		{
			View.AddListener("PreClose", new Callback(this.OnCloseWin));
		}
	}

	private void RemoveEvent()
	{
		if (View)
		{
			View.RemoveListener("PreClose", new Callback(this.OnCloseWin));
		}
	}

	private void HandleShowRankDetailWin()
	{
		if (View == null)
		{
			View = Singleton<UIMgr>.Instance.PushUI<RankDetailWindow>("Prefabs/UI/Panel/Rank/RankDetail Panel", UIMgr.Layer.UI);
			this.AddEvent();
		}
	}

	/// <summary>
	/// Removes the listener before View is cleared, since RemoveEvent needs View.
	/// </summary>
	private void OnCloseWin()
	{
		this.RemoveEvent();
		View = null;
	}
}
