/*
 * A base class for the mail detail windows. OnInit registers the shared top bar, time label,
 * scroll view and control buttons, then calls the virtual InitEvent to bind them. Subclasses
 * register their own paths before calling base.OnInit and extend InitEvent and ReFreshView. Button
 * presses are broadcast with the button's node path as the message name, and the favorite press
 * also carries the toggle value.
 */
using UnityEngine;

public class MailSecondaryWindowBase : UIFullScreen
{
    public const string favoriteBox = "CtrlNode/favoriteBox";
	public const string deleteBtn = "CtrlNode/deleteBtn";
    public const string shareBtn = "CtrlNode/shareBtn";

	public const string closeBtn = "Top/CloseButton";
	public const string backBtn = "Top/BackButton";
	public const string titleLabel = "Top/NameLabel";
	public const string timeLabel = "timeLabel";
	public const string scrollView = "scrollViewBg/scrollView";
	public const string content = "scrollViewBg/scrollView/content";

	/// <summary>
	/// InitEvent runs here, after this Trans.Init and after any Trans.Init a subclass calls before
	/// base.OnInit, so overrides can bind nodes of either set.
	/// </summary>
	protected override void OnInit()
	{
        Trans.Init(new string[] { closeBtn, backBtn, titleLabel, timeLabel, scrollView, content, favoriteBox, deleteBtn , shareBtn });
        InitEvent();
	}

	 protected virtual void InitEvent()
	 {
		Trans[closeBtn].onClick = OnCloseBtnClick;
		Trans[backBtn].onClick = OnBackBtnClick;

        Trans[favoriteBox].onClick = OnFavoriteBoxClick;
        Trans[deleteBtn].onClick = OnDeleteBtnClick;
        Trans[shareBtn].onClick = OnShareBtnClick;
	 }

	 /// <summary>
	 /// A button is grayed when its flag is off. Nonzero IsCollection or IsShare counts as on, and
	 /// delete uses IsDelete.
	 /// </summary>
	 public virtual void ReFreshView(MailBase vo)
	 {
        bool favorite = vo.IsCollection == 0 ? false : true;
        bool share = vo.IsShare == 0 ? false : true;
	    bool deleted = vo.IsDelete;
		UIUtil.SetBtnGray(Trans[favoriteBox], !favorite);
        UIUtil.SetBtnGray(Trans[shareBtn], !share);
        UIUtil.SetBtnGray(Trans[deleteBtn], !deleted);

		Trans[timeLabel].text = DataUtil.GetTimeConvert1(vo.mail.send_time);
	 }

	 /// <summary>
	 /// The toggle value read at click time goes out with the favoriteBox broadcast.
	 /// </summary>
	 protected virtual void OnFavoriteBoxClick()
	 {
         bool select = Trans[favoriteBox].toggle.value;

        Broadcast(favoriteBox, select);
	 }

    protected virtual void OnShareBtnClick()
    {
		Broadcast(shareBtn);
    }

	protected virtual void OnDeleteBtnClick()
	{
		Broadcast(deleteBtn);
	}

	public override void OnPreClose()
	{
		Broadcast(PreClose);
	}

    /// <summary>
    /// Forwards the given position to the map mark manager.
    /// </summary>
    protected virtual void OnPosLabelEVent(SoltaTo.PB.Proto.Position posData)
    {
        Singleton<MapMarkMgr>.Instance.OnPosLabelEVent(posData);
    }
}
