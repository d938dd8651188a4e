/*
 * Shows the wall's defence value and one of two button panels, chosen by the state held in
 * WallProxy: one for a burning wall and one for a wall that is not full. Clicks are not acted on
 * here; each button broadcasts a string event for a listener to handle. InitProxy must run before
 * Start or UpdateState, since both read m_wallProxy. UpdateState picks the panel and starts
 * one-second TimeMgr timers. The timers raise the defence locally, lower it during a fire and
 * count down to the next free repair, and their callbacks call UpdateState again when the state
 * changes.
 */
using UnityEngine;

public class WallDefendWindow : UIFullScreen
{
	/// <summary>
	/// Set by InitProxy from the facade and null until then; the methods that read wall data use it
	/// without a null check.
	/// </summary>
	private WallProxy m_wallProxy = null;


	/// <summary>
	/// Paths of child objects below this window, used as keys into Trans.
	/// </summary>
	private const string SLIDER = "SpriteTitleBG/ProgressContainer/Slider";
	private const string FOREGROUND = "SpriteTitleBG/ProgressContainer/Slider/Foreground";
	
	private const string TIP_DESC_LABEL = "SpriteTitleBG/ProgressContainer/LabelTipDesc";
	private const string TIP_LABEL = "SpriteTitleBG/ProgressContainer/LabelTip";
	private const string TITLE_LABEL = "Top/NameLabel";

	private const string BURNING_FIX_LABEL = "BurningStateContainer/ButtonBurningFix/LabelBurningFix";
	private const string BURNING_OUTFIRE_LABEL = "BurningStateContainer/ButtonBurningOutFire/LabelBurningOutFire";
	private const string BURNING_FREE_RECOVERY_LABEL = "BurningStateContainer/ButtonBurningRecovery/LabelBurningRecovery";
	
	private const string BURNING_TIME_DESC_LABEL = "BurningStateContainer/LabelBurningTimeDesc";
	private const string BURNING_DEF_SPEED_DESC_LABEL = "BurningStateContainer/LabelBurningDefSpeedDesc";
	private const string BURNING_REMAINING_TIME_LABEL = "BurningStateContainer/LabelBurningTime";
	private const string BURNING_DEF_SPEED_LABEL = "BurningStateContainer/LabelBurningDefSpeed";
	
	private const string FREE_RECOVERY_LABEL = "NotFullStateContainer/ButtonFreeRecovery/LabelFreeRecovery";
	private const string FIX_LABEL = "NotFullStateContainer/ButtonChargeRecovery/LabelChargeRecovery";
	private const string MORE_INFO_LABEL = "NotFullStateContainer/ButtonMoreInfo/LabelMoreInfo";
	
	private const string BURNING_FIX_CON_GOLD_COIN_NUM_LABEL = "BurningStateContainer/ButtonBurningFix/LabelBurningConGoldCoinNum";
	private const string FIX_CON_GOLD_COIN_NUM_LABEL = "NotFullStateContainer/ButtonChargeRecovery/LabelConGoldCoinNum";
	private const string OUTFIRE_GOLD_COIN_NUM_LABEL = "BurningStateContainer/ButtonBurningOutFire/LabelOutFireConGoldCoinNum";
	
	private const string BURNING_RECOVERY_REMAINING_TIME_LABEL = "BurningStateContainer/ButtonBurningRecovery/LabelBurningRecoveryRemaingTime";
	private const string FREE_RECOVERY_REMAINING_TIME_LABEL = "NotFullStateContainer/ButtonFreeRecovery/LabelFreeRemainingTime";

	private const string CLOSE_BTN = "Top/CloseButton";
	private const string BACK_BTN = "Top/BackButton";
	
	private const string BURNING_OUTFIRE_BTN = "BurningStateContainer/ButtonBurningOutFire";
	private const string BURNING_FIX_BTN = "BurningStateContainer/ButtonBurningFix";
	private const string BURNING_FREE_RECOVERY_BTN = "BurningStateContainer/ButtonBurningRecovery";
	private const string FREE_RECOVERY_BTN = "NotFullStateContainer/ButtonFreeRecovery";
	private const string FIX_BTN = "NotFullStateContainer/ButtonChargeRecovery";
	private const string MORE_INFO_BTN = "NotFullStateContainer/ButtonMoreInfo";
	
	private const string BURNING_STATE_CONTAINER = "BurningStateContainer";
	private const string NOT_FULL_STATE_CONTAINDER = "NotFullStateContainer";
	
	/// <summary>
	/// Event names broadcast by the click handlers; a listener subscribes to these strings to act
	/// on the buttons.
	/// </summary>
	public const string BACK = "back";
	public const string BURNING_FIX = "burning_fix";
	public const string BURNING_OUTFIRE = "burning_outfire";
	public const string BURNING_FREE_RECOVERY = "burning_free_recovery";
	public const string FREE_RECOVERY = "free_recovery";
	public const string FIX = "fix";
	public const string MORE_INFO = "more_info";

	/// <summary>
	/// Handles returned by TimeMgr.ScheduleUpdate, -1 until a timer is scheduled; they are passed
	/// to TimeMgr.Close before new timers start and when the window closes.
	/// </summary>
	private int m_DefIncTimer = -1;
	private int m_DefDecTimer = -1;
	private int m_RemainingTimer = -1;


	/// <summary>
	/// Registers the child paths with Trans before anything indexes it, then points each button's
	/// click at a handler that only broadcasts an event name.
	/// </summary>
	protected override void OnInit ()
	{
		Trans.Init (new string[]{
			SLIDER,
			TITLE_LABEL,
			BACK_BTN,
			BURNING_RECOVERY_REMAINING_TIME_LABEL,
			TIP_DESC_LABEL,
			TIP_LABEL,
			BURNING_STATE_CONTAINER,
			NOT_FULL_STATE_CONTAINDER,
			BURNING_FIX_BTN,
			BURNING_OUTFIRE_BTN,
			BURNING_FREE_RECOVERY_BTN,
			BURNING_TIME_DESC_LABEL,
			BURNING_DEF_SPEED_DESC_LABEL,
			BURNING_REMAINING_TIME_LABEL,
			BURNING_DEF_SPEED_LABEL,
			FREE_RECOVERY_BTN,
			FREE_RECOVERY_LABEL,
			FREE_RECOVERY_REMAINING_TIME_LABEL,
			FIX_BTN,
			FIX_LABEL,
			FIX_CON_GOLD_COIN_NUM_LABEL,
			OUTFIRE_GOLD_COIN_NUM_LABEL,
			MORE_INFO_BTN,
			
			BURNING_FIX_LABEL,
			BURNING_OUTFIRE_LABEL,
			BURNING_FREE_RECOVERY_LABEL,
			MORE_INFO_LABEL,
			
			FOREGROUND,
			CLOSE_BTN
		});

		Trans [BACK_BTN].onClick = OnBackBtnClick;
		
		Trans [CLOSE_BTN].onClick = OnCloseBtnClick;
		Trans [BURNING_FIX_BTN].onClick = OnBurningFixBtnClick;
		Trans [BURNING_OUTFIRE_BTN].onClick = OnOutFireBtnClick;
		Trans [BURNING_FREE_RECOVERY_BTN].onClick = OnBurningFreeRecoveryClick;
		Trans [FREE_RECOVERY_BTN].onClick = OnFreeRecoveryClick;
		Trans [FIX_BTN].onClick = OnFixClick;
		Trans [MORE_INFO_BTN].onClick = OnMoreInfoClick;
	}
	
	private void OnMoreInfoClick ()
	{
		Broadcast (MORE_INFO);
	}
	
	private void OnFixClick ()
	{
		Broadcast (FIX);
	}
	
	private void OnFreeRecoveryClick ()
	{
		Broadcast (FREE_RECOVERY);
	}
	
	/// <summary>
	/// Overrides the inherited back handler; it only broadcasts BACK and does not call the base
	/// version.
	/// </summary>
	public override void OnBackBtnClick ()
	{
		Broadcast (BACK);
	}
	
	private void OnBurningFixBtnClick ()
	{
		Broadcast (BURNING_FIX);
	}
	
	private void OnOutFireBtnClick ()
	{
		Broadcast (BURNING_OUTFIRE);
	}
	
	private void OnBurningFreeRecoveryClick ()
	{
		Broadcast (BURNING_FREE_RECOVERY);
	}
	
	/// <summary>
	/// Fills the fixed texts and the gold costs once, when Unity starts the component; the costs
	/// come from the args table and are not refreshed later.
	/// </summary>
	private void Start ()
	{
		Trans [TIP_DESC_LABEL].text = UIUtil.XLAT ("DefCityVal", true, false);
		Trans [BURNING_DEF_SPEED_DESC_LABEL].text = string.Format ("{0}:", UIUtil.XLAT ("WallText1", false, false));
		Trans [BURNING_TIME_DESC_LABEL].text = string.Format ("{0}:", UIUtil.XLAT ("BurnTime", false, false));
		
		Trans [BURNING_FIX_LABEL].text = UIUtil.XLAT ("PromprlyRepair", true, true);
		Trans [BURNING_OUTFIRE_LABEL].text = UIUtil.XLAT ("Outfire", true, true);
		Trans [BURNING_FREE_RECOVERY_LABEL].text = UIUtil.XLAT ("FreeRepair", true, true);
		Trans [FREE_RECOVERY_LABEL].text = UIUtil.XLAT ("FreeRepair", true, true);
		Trans [FIX_LABEL].text = UIUtil.XLAT ("PromprlyRepair", true, true);
		Trans [MORE_INFO_LABEL].text = UIUtil.XLAT ("MoreNew", false, false);
		
		// Shows the hourly loss: a table value of 60 seconds per point gives 3600/60 = 60,
		// displayed as "60/h".
		Trans [BURNING_DEF_SPEED_LABEL].text = m_wallProxy.GetDefDecSpeedPerHour () + "/h";
		
		Trans [BURNING_FIX_CON_GOLD_COIN_NUM_LABEL].text = "[B]" + m_wallProxy.GetFixConGoldCoinNum().ToString() + "[-]";
		Trans [FIX_CON_GOLD_COIN_NUM_LABEL].text = "[B]" + m_wallProxy.GetFixConGoldCoinNum().ToString() + "[-]";
		Trans [OUTFIRE_GOLD_COIN_NUM_LABEL].text = "[B]" + m_wallProxy.GetOutFireConGoldCoinNum().ToString() + "[-]";

		SetTitleName (TITLE_LABEL, "Walls");
	}

	/// <summary>
	/// Stops all three timers first, then broadcasts PreClose for listeners.
	/// </summary>
	public override void OnPreClose ()
	{
		TimeMgr timeMgr = Singleton<TimeMgr>.Instance;
		timeMgr.Close (m_DefIncTimer);
		timeMgr.Close (m_DefDecTimer);
		timeMgr.Close (m_RemainingTimer);
		
		Broadcast(WallDefendWindow.PreClose);
	}

	public void InitProxy ()
	{
		m_wallProxy = AppFacade.Instance.RetrieveProxy (WallProxy.NAME) as WallProxy;
	}

	/// <summary>
	/// Timers are closed first because the timer callbacks call this method again; without that,
	/// each state change would leave an extra repeating timer running.
	/// </summary>
	public void UpdateState ()
	{
		CleanTimers ();
		
		// no_data hides both panels and leaves the progress bar and labels as they were.
		if (m_wallProxy.CurWallState == WallState.no_data) {
			Trans [BURNING_STATE_CONTAINER].gameObject.SetActive (false);
			Trans [NOT_FULL_STATE_CONTAINDER].gameObject.SetActive (false);
		} else if (m_wallProxy.CurWallState == WallState.normal_full) {
			Trans [BURNING_STATE_CONTAINER].gameObject.SetActive (false);
			Trans [NOT_FULL_STATE_CONTAINDER].gameObject.SetActive (false);
			UpdateView ();
		} else if (m_wallProxy.CurWallState == WallState.normal_not_full) {
			Trans [NOT_FULL_STATE_CONTAINDER].gameObject.SetActive (true);
			Trans [BURNING_STATE_CONTAINER].gameObject.SetActive (false);
			UpdateView ();
			UpdateFreeRecoveryBtnState ();
			m_DefIncTimer = Singleton<TimeMgr>.Instance.ScheduleUpdate (DefIncTimerCallback, 1f, true);
		} else {
			Trans [NOT_FULL_STATE_CONTAINDER].gameObject.SetActive (false);
			Trans [BURNING_STATE_CONTAINER].gameObject.SetActive (true);
			UpdateView ();
			UpdateFreeRecoveryBtnState ();
			m_DefDecTimer = Singleton<TimeMgr>.Instance.ScheduleUpdate (DefDecTimerCallback, 1f, true);
			m_DefIncTimer = Singleton<TimeMgr>.Instance.ScheduleUpdate (DefIncTimerCallback, 1f, true);
		}
	}
	
	/// <summary>
	/// The fire countdown label is written here even when the burning panel is hidden.
	/// </summary>
	private void UpdateView ()
	{
		UpdateDefView ();
		UpdateProgress ();
		UpdateBurningRemainingTimeLabel ();
	}
	
	public void UpdateProgress ()
	{
		// CurDef and DefTopLimit are floats, so this is a fraction, e.g. 1500 / 3000 = 0.5; the
		// bar is red below the limit and green at or above it.
		Trans [SLIDER].sliderValue = m_wallProxy.CurDef / m_wallProxy.DefTopLimit;
		if (m_wallProxy.CurDef < m_wallProxy.DefTopLimit) {
			Trans [FOREGROUND].sprite.spriteName = "TY_Redjindutiao01";
		} else {
			Trans [FOREGROUND].sprite.spriteName = "TY_GreenJindutiao01";
		}
		
	}
	
	public void UpdateDefView ()
	{
		Trans [TIP_LABEL].text = string.Format ("[B]{0}/{1}[-]", m_wallProxy.CurDef, m_wallProxy.DefTopLimit);
	}

	private void UpdateConGoldCoinColor ()
	{
		int goldCoin = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum (ItemBaseType.Gold);
		if (goldCoin >= m_wallProxy.GetFixConGoldCoinNum ()) {
			
			SetConGoldLabelColor (Color.white);
		} else {
			SetConGoldLabelColor (Color.white);
		}
	}
	
	private void SetConGoldLabelColor (Color color)
	{
		Trans [BURNING_FIX_CON_GOLD_COIN_NUM_LABEL].color = color;
		Trans [FIX_CON_GOLD_COIN_NUM_LABEL].color = color;
		Trans [OUTFIRE_GOLD_COIN_NUM_LABEL].color = color;
	}
	
	/// <summary>
	/// Runs each second while the wall is not full or is burning, and adds one point per elapsed
	/// recovery period.
	/// </summary>
	private void DefIncTimerCallback ()
	{
		// A table value of NO_RECOVERY closes this timer; only a later UpdateState starts it
		// again.
		if (m_wallProxy.IsNoRecovery ()) {
			Singleton<TimeMgr>.Instance.Close (m_DefIncTimer);
			return;
		}

		// 上次恢复时间距离现在这一刻
		int seconds = Singleton<TimeMgr>.Instance.GetCurrentServerTime() - m_wallProxy.CurWallInfo.last_recovery_update_time;
		// At most one point is added per tick and the timestamp moves to now, so surplus time is
		// dropped: with 60 seconds per point and 65 elapsed, one point is added and the next count
		// starts from zero.
		if (seconds >= m_wallProxy.GetDefIncTimePerPoint ()) {
			m_wallProxy.CurDef++;
			m_wallProxy.CurWallInfo.last_recovery_update_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
		}

		// Reaching the limit with no fire clamps the value, recomputes the state as normal_full
		// and rebuilds the view, which closes this timer. While burning, the value is only clamped
		// and the timers keep running.
		if (m_wallProxy.CurDef >= m_wallProxy.DefTopLimit && !m_wallProxy.CurWallInfo.is_fire) {
			m_wallProxy.CurDef = m_wallProxy.DefTopLimit;
			m_wallProxy.UpdateCurWallState ();
			UpdateState ();
			return;
		} else if (m_wallProxy.CurDef >= m_wallProxy.DefTopLimit && m_wallProxy.CurWallInfo.is_fire) {
			m_wallProxy.CurDef = m_wallProxy.DefTopLimit;
		}

		UpdateView ();
	}
	
	/// <summary>
	/// Runs each second during a fire and removes at most one point per tick, moving the timestamp
	/// to now just as recovery does.
	/// </summary>
	private void DefDecTimerCallback ()
	{
		int seconds = 0;

		// When GetLastTime gives zero or less for fire_end_time, elapsed time is measured up to
		// fire_end_time instead of the current server time, so time after the fire's end is not
		// counted.
		int end_time = Singleton<TimeMgr>.Instance.GetLastTime(m_wallProxy.CurWallInfo.fire_end_time);
		if(end_time <= 0){
			seconds = m_wallProxy.CurWallInfo.fire_end_time - m_wallProxy.CurWallInfo.last_fire_update_time;
		}else{
			seconds = Singleton<TimeMgr>.Instance.GetCurrentServerTime() - m_wallProxy.CurWallInfo.last_fire_update_time;
		}

		if (seconds >= m_wallProxy.GetDefDecTimePerPoint ()) {
			m_wallProxy.CurDef--;
			m_wallProxy.CurWallInfo.last_fire_update_time = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
		}

		// Dropping to zero ends the fire and refills the wall to DefTopLimit, so
		// UpdateCurWallState gives normal_full. A fire whose end time has passed ends with the
		// current value kept.
		if (m_wallProxy.CurDef <= 0) {
			m_wallProxy.CurDef = m_wallProxy.DefTopLimit;
			m_wallProxy.CurWallInfo.is_fire = false;
			m_wallProxy.UpdateCurWallState ();

			UpdateState();
		} else if(end_time <= 0){
			m_wallProxy.CurWallInfo.is_fire = false;
			m_wallProxy.UpdateCurWallState ();
			UpdateState();
		} else {
			UpdateView ();			
		}
	}
	
	/// <summary>
	/// Ticks the free-repair countdown on both panels; when it runs out, UpdateFreeRecoveryBtnState
	/// closes this timer and decides again.
	/// </summary>
	private void FreeTimerCallback ()
	{
		int seconds = Singleton<TimeMgr>.Instance.GetLastTime(m_wallProxy.CurWallInfo.next_free_recovery_time);

		if (seconds <= 0) {
			UpdateFreeRecoveryBtnState ();
		} else {
			Trans [BURNING_RECOVERY_REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat (seconds);
			Trans [FREE_RECOVERY_REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat (seconds);
		}
	}
	
	/// <summary>
	/// Closes any running countdown first, so at most one exists. Once server time reaches
	/// next_free_recovery_time, both free-repair buttons are enabled and their countdowns hidden.
	/// Before that the buttons show as disabled, their colliders are off so clicks are ignored, and
	/// a one-second countdown timer starts.
	/// </summary>
	private void UpdateFreeRecoveryBtnState ()
	{
		TimeMgr timeMgr = Singleton<TimeMgr>.Instance;
		timeMgr.Close (m_RemainingTimer);
		
		int currentTime = Singleton<TimeMgr>.Instance.GetCurrentServerTime();
		if (currentTime >= m_wallProxy.CurWallInfo.next_free_recovery_time) {
			Trans [BURNING_FREE_RECOVERY_BTN].button.state = UIButtonColor.State.Normal;
			Trans [BURNING_FREE_RECOVERY_BTN].boxcollider.enabled = true;
			Trans [FREE_RECOVERY_BTN].button.state = UIButtonColor.State.Normal;
			Trans [FREE_RECOVERY_BTN].boxcollider.enabled = true;
			
			Trans [BURNING_RECOVERY_REMAINING_TIME_LABEL].gameObject.SetActive (false);
			Trans [FREE_RECOVERY_REMAINING_TIME_LABEL].gameObject.SetActive (false);
		} else {
			Trans [BURNING_FREE_RECOVERY_BTN].button.state = UIButtonColor.State.Disabled;
			Trans [BURNING_FREE_RECOVERY_BTN].boxcollider.enabled = false;
			Trans [FREE_RECOVERY_BTN].button.state = UIButtonColor.State.Disabled;
			Trans [FREE_RECOVERY_BTN].boxcollider.enabled = false;
			
			Trans [BURNING_RECOVERY_REMAINING_TIME_LABEL].gameObject.SetActive (true);
			Trans [FREE_RECOVERY_REMAINING_TIME_LABEL].gameObject.SetActive (true);
			int remainingSeconds = Singleton<TimeMgr>.Instance.GetLastTime(m_wallProxy.CurWallInfo.next_free_recovery_time);
			
			
			Trans [BURNING_RECOVERY_REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat (remainingSeconds);
			Trans [FREE_RECOVERY_REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat (remainingSeconds);
			
			m_RemainingTimer = Singleton<TimeMgr>.Instance.ScheduleUpdate (FreeTimerCallback, 1f, true);
		}
	}
	
	private void UpdateBurningRemainingTimeLabel ()
	{
		int remainingSeconds = Singleton<TimeMgr>.Instance.GetLastTime(m_wallProxy.CurWallInfo.fire_end_time);
		Trans [BURNING_REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat (remainingSeconds);
	}

	/// <summary>
	/// Used by UpdateState before it schedules new timers; unlike OnPreClose it broadcasts nothing.
	/// </summary>
	private void CleanTimers ()
	{
		TimeMgr timeMgr = Singleton<TimeMgr>.Instance;
		timeMgr.Close (m_DefIncTimer);
		timeMgr.Close (m_DefDecTimer);
		timeMgr.Close (m_RemainingTimer);
	}


}
