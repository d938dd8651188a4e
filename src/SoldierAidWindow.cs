/*
 * Popup that shows aid used against the cap as text and as a slider, and publishes the remaining
 * room to MapMarchDataCenter. The dispatch button broadcasts ButtonDispatch for the mediator.
 */
using UnityEngine;
using SoltaTo.Map;

public class SoldierAidWindow : UIPopup
{
    const string LabelTips = "LabelTips";
    const string LabelCapacity = "LabelCapacity";
    const string LabelDispatch = "ButtonDispatch/LabelDispatch";

    const string LabelAidNum = "SliderProgress/LabelAidNum";
    const string SliderProgress = "SliderProgress";

    public const string ButtonDispatch = "ButtonDispatch";

    private int soldierAidLimit; //援兵限制

    protected override void OnInit()
    {
        Trans.Init(LabelPopUpTitle,LabelTips, LabelCapacity, LabelDispatch, LabelAidNum, SliderProgress, ButtonDispatch);
        InitEvent();
    }

    void Start()
    {}

    /// <summary>
    /// 更新援兵数量显示,以及进度条上的值
    /// </summary>
    public void UpdateAidNum(SoldierAidVO vo)
    {
        Trans[LabelAidNum].text = string.Format("{0}/{1}", vo.AidNum, vo.AidMax);

        // Float division, e.g. 30 of 50 gives 0.6 and a limit of 20, while 60 of 50 gives 1.2,
        // clamped to 1, and a limit of -10.
        float aidProgress = (float)(vo.AidNum) / (float)(vo.AidMax);
        Trans[SliderProgress].sliderValue = Mathf.Clamp(aidProgress,0,1);
        soldierAidLimit = vo.AidMax - vo.AidNum;
        // The remaining capacity is written to MapMarchDataCenter, where it stays after the popup
        // closes.
        MapMarchDataCenter.Instance.SoldierAidLimit = soldierAidLimit;
    }

    void InitEvent()
    {
        // The click only broadcasts; opening the march window happens in SoldierAidMediator.
        Trans[ButtonDispatch].onClick = delegate
        {
            Broadcast(ButtonDispatch);
        };
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }
}
