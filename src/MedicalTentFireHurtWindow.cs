/*
 * Popup view for choosing how many soldiers to fire. It only broadcasts button and slider events
 * (ADD, DECREASE, FIRE_SOLDIER, and SLIDER_CHANGE with the slider value) and offers setters for
 * the count label, the slider and the fire button state. The counting is left to whatever listens
 * to it.
 */
using UnityEngine;

public class MedicalTentFireHurtWindow : UIPopup
{
    const string NUM_LABEL = "TrainBGSprite/NumSprite/Label";
    const string SLIDER = "TrainBGSprite/Slider";
    const string ADD_BTN = "TrainBGSprite/AddBtn";
    const string DECREASE_BTN = "TrainBGSprite/DecreaseBtn";
    const string FIRE_BTN = "TrainBGSprite/FireBtn";
    const string FIRE_BTN_LABEL = "TrainBGSprite/FireBtn/FireLabel";
    const string title_lbl = "TrainBGSprite/LabelTitle";

    public const string ADD = "add";
    public const string DECREASE = "decrease";
    public const string SLIDER_CHANGE = "slider_change";
    public const string FIRE_SOLDIER = "fire_soldier";

    protected override void OnInit()
    {
        Trans.Init(new string[]{
			NUM_LABEL,
		    SLIDER,
		    ADD_BTN,
            DECREASE_BTN,
            FIRE_BTN,
            FIRE_BTN_LABEL});
        Trans[ADD_BTN].onClick = OnAddBtnClick;
        Trans[DECREASE_BTN].onClick = OnDecreaseBtnClick;
        Trans[FIRE_BTN].onClick = OnFireBtnClick;
        Trans[SLIDER].sliderOnChange = OnSliderChange;
    }

    /// <summary>
    /// 设置开除士兵按钮状态
    /// </summary>
    public void SetFireBtnState(bool bFlag)
    {
        // Writes only when the state changes, so repeated calls with the same flag do nothing. The
        // collider is switched with the state, so a disabled button cannot be clicked.
        if (bFlag == true && Trans[FIRE_BTN].button.state != UIButtonColor.State.Normal)
        {
            Trans[FIRE_BTN].button.state = UIButtonColor.State.Normal;
            Trans[FIRE_BTN].boxcollider.enabled = true;
        }
        else if (bFlag == false && Trans[FIRE_BTN].button.state != UIButtonColor.State.Disabled)
        {
            Trans[FIRE_BTN].button.state = UIButtonColor.State.Disabled;
            Trans[FIRE_BTN].boxcollider.enabled = false;
        }
    }

    /// <summary>
    /// 更新开除士兵数目
    /// </summary>
    public void UpdateNumLabel(string strNum)
    {
        Trans[NUM_LABEL].text = strNum;
    }

    public void SetSliderValue(float sliderValue)
    {
        // Takes a ratio from 0 to 1, the chosen count divided by the maximum.
        Trans[SLIDER].sliderValue = sliderValue;
    }

    void OnAddBtnClick()
    {
        Broadcast(ADD);
    }

    void OnDecreaseBtnClick()
    {
        Broadcast(DECREASE);
    }

    void OnFireBtnClick()
    {
        Broadcast(FIRE_SOLDIER);
    }

    void OnSliderChange()
    {
        // Sends the value read back from the slider, from 0 to 1.
        Broadcast<float>(SLIDER_CHANGE, Trans[SLIDER].sliderValue);
    }

    void Start()
    {
        Trans[FIRE_BTN_LABEL].text = LocalizationMgr.GetLanguage("Fire");
        Trans[title_lbl].text = UIUtil.XLAT("Fire", false, false);
    }

    /// <summary>
    /// 退伍士兵窗口准备关闭
    /// </summary>
    public override void OnPreClose()
    {
		// Runs the base close steps before telling listeners, which detach on PreClose.
		base.OnPreClose();
        Broadcast(PreClose);
    }
}
