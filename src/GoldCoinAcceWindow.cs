/*
 * Popup showing a gold cost, a countdown and accelerate/complete buttons, reporting clicks to its
 * mediator by broadcasting ACCELERATE or COMPLETE. The mediator fills the labels through the Set
 * methods and then calls InitTimer, which schedules a repeating one-second callback that
 * decrements the remaining seconds and redraws the time label. At zero the timer is closed and the
 * complete button replaces the accelerate button; OnPreClose also closes the timer.
 */
using SoltaTo.PB.Table;

public class GoldCoinAcceWindow : UIPopup
{

    /// <summary>
    /// Child paths under the popup's transform, used as keys into Trans.
    /// </summary>
    private const string DESC_LABEL = "SpriteBottomBG/LabelDesc";     //描述
    private const string ACCE_BUTTON = "SpriteBottomBG/ButtonTrainAcce";       //加速
    private const string ACCELERATE_LABEL = "SpriteBottomBG/ButtonTrainAcce/LabelAccelerate";       //加速

    private const string NUM_LABEL = "SpriteBottomBG/ButtonTrainAcce/LabelNum";
    private const string REMAINING_TIME_DESC_LABEL = "SpriteBottomBG/LabelRemainingTimeDesc";
    private const string REMAINING_TIME_LABEL = "SpriteBottomBG/LabelRemainingTime";       //剩余时间
    private const string COMPLETE_BUTTON = "SpriteBottomBG/ButtonComplete";       //完成按钮

    /// <summary>
    /// Event names the mediator subscribes to; they must match its AddListener calls.
    /// </summary>
    public const string ACCELERATE = "accelerate";
    public const string COMPLETE = "complete";

    private int m_remainingTime;

    /// <summary>
    /// Holds -1 until InitTimer stores the id returned by ScheduleUpdate.
    /// </summary>
    private int m_timerID = -1;

    protected override void OnInit()
    {
        Trans.Init(DESC_LABEL,
                   ACCE_BUTTON,
                   ACCELERATE_LABEL,
                   NUM_LABEL,
                   REMAINING_TIME_DESC_LABEL,
                   REMAINING_TIME_LABEL
                   );
        Trans[ACCE_BUTTON].onClick = OnTrainAcceBtnClick;
        Trans[COMPLETE_BUTTON].onClick = OnCompleteBtnClick;
        // Default texts set here are overwritten when the mediator calls SetDescLabel and
        // SetAccelerateBtnLabel afterwards.
        InitLabel();
    }

    void InitLabel()
    {
        Trans[DESC_LABEL].text = LocalizationMgr.GetLanguage("AccelerateText");
        Trans[ACCELERATE_LABEL].text = LocalizationMgr.GetLanguage("BarracksSpeed");
        Trans[REMAINING_TIME_DESC_LABEL].text = LocalizationMgr.GetLanguage("TimeRemaining") + " :";
    }

    /// <summary>
    /// 初始化时间
    /// </summary>
    /// <param name="time"></param>
    public void InitTimer(int time)
    {
        m_remainingTime = time;
        // The returned id is kept so TimerCallback and OnPreClose can close this schedule.
        m_timerID = Singleton<TimeMgr>.Instance.ScheduleUpdate(TimerCallback, 1f, true);
    }

    public void SetGoldCoinColor(UnityEngine.Color color)
    {
        Trans[NUM_LABEL].label.color = color;
    }

    public void SetRemainingTimeLabel(string strRemainingTime)
    {
        Trans[REMAINING_TIME_LABEL].text = strRemainingTime;
    }

    public void SetGoldCoinNumLabel(int goldCoinNum)
    {
        Trans[NUM_LABEL].text = goldCoinNum.ToString();
    }

    public void SetDescLabel(string desc)
    {
        Trans[DESC_LABEL].text = desc;
    }

    public void SetAccelerateBtnLabel(string btnLabelStr)
    {
        Trans[ACCELERATE_LABEL].text = btnLabelStr;
    }

    /// <summary>
    /// Closing the timer here stops it from writing to labels after the window closes.
    /// </summary>
    public override void OnPreClose()
    {
        Singleton<TimeMgr>.Instance.Close(m_timerID);
    }

    void TimerCallback()
    {
        // Decrements before formatting, so a start of 60 first shows 59; the <= test also ends at
        // once on a start of 0 or below.
        --m_remainingTime;
        Trans[REMAINING_TIME_LABEL].text = DataUtil.SecondsFormat(m_remainingTime);
        if (m_remainingTime <= 0)
        {
            Singleton<TimeMgr>.Instance.Close(m_timerID);
            Trans[COMPLETE_BUTTON].gameObject.SetActive(true);
            Trans[ACCE_BUTTON].gameObject.SetActive(false);
        }
    }

    void OnCompleteBtnClick()
    {
        Broadcast(COMPLETE);
    }

    void OnTrainAcceBtnClick()
    {
        Broadcast(ACCELERATE);
    }

    void Start()
    {
    }
}
