/*
 * Shows one soldier row in the march panel: name, total, level, icon, a numeric input, a slider
 * and increase/decrease buttons. User actions are raised as events that carry the view itself, and
 * MarchWindow subscribes to them. The selected count lives in the shared MapMarchDataCenter record
 * looked up by SoliderID. SoliderID must therefore be set before UpdateSoliderInvariableInfo or
 * any input handling runs.
 */
using System;
using UnityEngine;
using SoltaTo.Map;

namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 行军面板士兵信息条目视图
    /// </summary>
    public class MarchSoliderInfoItemView : UIBase
    {
        /// <summary>
        /// Child paths used as keys for Trans lookups.
        /// </summary>
        public const string LabelName = "LabelName";
        public const string LabelNum = "LabelNum";

        public const string InputNum = "InputNum";
        public const string ButtonIcon = "ButtonIcon";

        public const string LabelLv = "ButtonIcon/LvLbl";


        public const string IncreaseBtn = "SliderContainer/IncreaseBtn";
        public const string DecreaseBtn = "SliderContainer/DecreaseBtn";


        public const string Slider = "SliderContainer/Slider";
        public const string Thumb = "SliderContainer/Slider/Thumb";



        public MarchSoliderInfoItemView() : base() { }

        //士兵ID
        public int SoliderID { get; set; }

        //上一次的士兵数
        public int LastInputNum { get; set; }

        //上一次的进度条值
        public float LastSliderVal { get; set; }

        #region event

        public event Action<MarchSoliderInfoItemView, float> SliderChangedEvent;
        public event Action<MarchSoliderInfoItemView, string> InputFieldChangedEvent;
        public event Action<MarchSoliderInfoItemView> IncreaseEvent;
        public event Action<MarchSoliderInfoItemView> DecreaseEvent;

        #endregion

        /// <summary>
        /// The icon's button and collider are disabled, so the icon is display-only.
        /// </summary>
        protected override void OnInit()
        {
            Trans.Init(LabelName, LabelNum, InputNum, ButtonIcon, IncreaseBtn, DecreaseBtn, Slider);
            InitEvent();

            Trans[ButtonIcon].button.enabled = false;
            Trans[ButtonIcon].boxcollider.enabled = false;

            Trans[InputNum].input.label.color = Color.white;
        }

        private void InitEvent()
        {
            Trans[IncreaseBtn].onClick = OnIncBtnClick;

            Trans[DecreaseBtn].onClick = OnDecBtnClick;

            Trans[Slider].sliderOnChange = OnSliderChange;

            // OnInputSubmit is bound to the input's change callback, so it runs whenever the field
            // changes.
            Trans[InputNum].inputOnChange = OnInputSubmit;
        }

        /// <summary>
        /// Lets other classes reach this row's child controls by the same path constants.
        /// </summary>
        public UITransform this[string name]
        {
            get
            {
                return Trans[name];
            }
        }

        public void UpdateSoliderInvariableInfo(MarchSoliderInfoVO vo)
        {
            Trans[LabelName].text = vo.Name;
            // The total is shown after a slash, so the input field and this label read as
            // "selected / total".
            Trans[LabelNum].text = "/" + DataUtil.NumberFormat(vo.TotolNum);

            Trans[ButtonIcon].spriteName = vo.IconName;
            Trans[LabelLv].text = vo.Lv.ToString();

            InitSoliderNumValue(vo);
        }

        /// <summary>
        /// Sets the shared record's SelectNum to vo.TotolNum, which selects the full amount. The
        /// input's character limit becomes the digit count of the total, so 12500 allows 5
        /// characters. The slider is set to SelectNum / TotolNum clamped to 0..1, which comes out
        /// as 1 here.
        /// </summary>
        public void InitSoliderNumValue(MarchSoliderInfoVO vo)
        {
            MarchSoliderInfoVO dc = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[SoliderID];
            dc.SelectNum = vo.TotolNum;

            Trans[InputNum].input.characterLimit = dc.TotolNum.ToString().Length;
            Trans[InputNum].input.label.text = DataUtil.NumberFormat(dc.SelectNum);

            float value = (float)dc.SelectNum / (float)dc.TotolNum;
            value = Mathf.Clamp(value, 0, 1f);

            Trans[Slider].sliderValue = value;
        }

        /// <summary>
        /// Updates only the slider's display. Neither SelectNum nor any event is touched.
        /// </summary>
        public void UpdateSilderValue(float silderValue)
        {
            silderValue = Mathf.Clamp(silderValue, 0, 1f);
            Trans[Slider].sliderValue = silderValue;
        }

        /// <summary>
        /// Writes the same formatted number to both defaultText and the label so the two agree.
        /// </summary>
        public void UpdateInputFieldValue(int soliderNum)
        {
            Trans[InputNum].input.defaultText = DataUtil.NumberFormat(soliderNum);
            Trans[InputNum].input.label.text = DataUtil.NumberFormat(soliderNum);
        }

        private void OnButtonIconClick()
        {

        }

        /// <summary>
        /// Does nothing unless someone subscribes to InputFieldChangedEvent. Text that fails to
        /// parse is ignored. A negative value is reset to 0, and a value above the record's total
        /// is capped at the total, with the field rewritten in both cases. For example, typing 9000
        /// against a total of 5000 shows 5000 and stores 5000. The clamped number is stored in the
        /// shared record before the event is raised.
        /// </summary>
        private void OnInputSubmit()
        {
            if (InputFieldChangedEvent != null)
            {
                MarchSoliderInfoVO vo = Singleton<MapMarchDataCenter>.Instance.FlagSoldiersDic[SoliderID];

                string num = Trans[InputNum].input.value;
                int inputNum = 0;

                if (!int.TryParse(num, out inputNum))
                {
                    return;
                }

                if (inputNum < 0)
                {
                    inputNum = 0;
                    Trans[InputNum].input.defaultText = DataUtil.NumberFormat(inputNum);
                    Trans[InputNum].input.label.text = DataUtil.NumberFormat(inputNum);
                }
                else if (inputNum > vo.TotolNum)
                {
                    //输入的数字大于士兵总数
                    inputNum = vo.TotolNum;

                    Trans[InputNum].input.defaultText = DataUtil.NumberFormat(inputNum);
                    Trans[InputNum].input.label.text = DataUtil.NumberFormat(inputNum);
                }

                vo.SelectNum = inputNum;
                // Passes the field's current value string, not the clamped integer.
                InputFieldChangedEvent.Invoke(this, Trans[InputNum].input.value);
            }
        }

        /// <summary>
        /// 赋予滑动条的事件只执行改变数值和进度条的值的操作
        /// </summary>
        public void OnSliderChange()
        {
            // Forwards the slider's current value. Clamping and updating SelectNum are left to the
            // subscribers.
            if (SliderChangedEvent != null)
            {
                SliderChangedEvent(this, Trans[Slider].sliderValue);
            }
        }

        private void OnIncBtnClick()
        {
            if (IncreaseEvent != null)
            {
                IncreaseEvent(this);
            }
        }

        private void OnDecBtnClick()
        {
            if (DecreaseEvent != null)
            {
                DecreaseEvent(this);
            }
        }

    }
}
