/*
 * Edits the recruitment conditions (a minimum castle level, a minimum power value and an
 * open-recruitment toggle), then broadcasts them under the save key. SetView loads the current
 * values and remembers them, so the select handlers can restore an input whose text no longer
 * parses as an integer. The change handlers clamp the castle level between minNumber and maxNumber
 * and keep power at or above minNumber. The toggle is held only as the checkmark sprite's
 * visibility, which is sent as 1 or 0.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Proto;

public class UnionSetConditionPopup : UIPopup
{
    const string title = "bg/title";                                                //修改公会招募
    const string label_1 = "bg/1/requestLabel_1";                                   //要求
    const string condition_1 = "bg/1/condition_1";                                  //城堡大于
    const string input_1 = "bg/1/input_1";                                          //input_1

    const string label_2 = "bg/2/requestLabel_2";                                   //战力要求
    const string condition_2 = "bg/2/condition_2";                                  //战力大于
    const string input_2 = "bg/2/input_2";                                          //input_2

    const string label_3 = "bg/3/requestLabel_3";                                   //公开招募
    const string openBtn = "bg/3/openBtn";
    const string openBtnSpr = "bg/3/openBtn/openBtnSpr";                            //对号

    const string explainLabel = "bg/explainLabel";                                  //保存之后公会总体要求显示在附属公会招募。
    public const string save = "bg/saveBtn";                                        //保存
    const string saveBtnLabel = "bg/saveBtn/saveBtnLabel";                          //保存
    //募集者等级要求
    int minNumber;
    int maxNumber = 30;
    /// <summary>
    /// Scratch out-target for TryParse; the handlers re-read the text instead of using it.
    /// </summary>
    int number;
    //记录初始数据
    int currentCityLevel;
    int currentPower;
    protected override void OnInit()
    {
        Trans.Init(new string[] { title, label_1, condition_1, input_1, label_2, condition_2, input_2, label_3, openBtn, openBtnSpr, explainLabel, save, saveBtnLabel });
        SetInit();
        InitEvent();
    }

    void InitEvent()
    {
        Trans[save].onClick = () =>
        {
            int power = 0;
            // TryParse also fails on empty text, on non-digits and on values beyond int range such
            // as "3000000000"; all of these toast a message formatted with Int32.MaxValue and skip
            // the broadcast.
            bool flag = int.TryParse(Trans[input_2].input.value, out power);
            if (!flag)
            {
                Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("ZhanLiExceedsMaximum"), Int32.MaxValue));
                return;
            }
            // Payload order is castle level, power, then the open status as 1 or 0.
            Broadcast(save, int.Parse(Trans[input_1].input.value), power, GetOpenBtnStatus());
        };
    }

    void Start()
    {
        Trans[title].text = UIUtil.XLAT("ModifyAffiliateRecruitment", true, false);
        Trans[label_1].text = UIUtil.XLAT("CastleRequest");
        Trans[label_2].text = UIUtil.XLAT("WarfareRequirements");
        Trans[label_3].text = UIUtil.XLAT("OpenRecruitment");
        Trans[explainLabel].text = UIUtil.XLAT("SaveRecruitment");
        Trans[saveBtnLabel].label.text = UIUtil.XLAT("Save", true, false);
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    public void SetView(int cityLevel, int power, bool value)
    {
        //设置文本
        Trans[input_1].input.value = cityLevel.ToString();
        Trans[input_2].input.value = power.ToString();

        //设置对勾
        if (value)
        {
            Trans[openBtnSpr].activeSelf = false;
        }
        else
        {
            Trans[openBtnSpr].activeSelf = true;
        }
        //侦听数据
        currentCityLevel = cityLevel;
        currentPower = power;
    }

    void SetInit()
    {
        Trans[input_1].inputOnChange = Input_1Limiting;
        Trans[input_2].inputOnChange = Input_2Limiting;
        // Both select hooks revert unparsable text whenever the select event fires.
        Trans[input_1].onSelect = OnInputOutFocus1;
        Trans[input_2].onSelect = OnInputOutFocus2;
        Trans[openBtn].onClick = OnBtn;
    }

    void OnInputOutFocus1()
    {
        bool flag = int.TryParse(Trans[input_1].input.value, out number);
        if (!flag)
        {
            // Example: an emptied castle field is reset to the level last given to SetView.
            Trans[input_1].input.value = currentCityLevel.ToString();
        }
    }

    void OnInputOutFocus2()
    {
        bool flag = int.TryParse(Trans[input_2].input.value, out number);
        if (!flag)
        {
            Trans[input_2].input.value = currentPower.ToString();
        }
    }

    void OnBtn()
    {
        bool state = Trans[openBtnSpr].activeSelf;
        // Flips the checkmark; this visibility is the only place the open state is stored.
        Trans[openBtnSpr].activeSelf = !state;

    }

    int GetOpenBtnStatus()
    {
        return Trans[openBtnSpr].activeSelf == true ? 1 : 0;
    }

    void Input_1Limiting()
    {
        //判断是否是数字
        bool isNumber = int.TryParse(Trans[input_1].input.value, out number);
        if (isNumber)
        {
            // Clamps to the range 0 to 30. For example, "45" becomes "30" and "-3" becomes "0",
            // while 1 to 29 are left as typed.
            if (int.Parse(Trans[input_1].input.value) >= maxNumber)
            {
                Trans[input_1].input.value = maxNumber.ToString();
            }
            else if (int.Parse(Trans[input_1].input.value) <= minNumber)
            {
                Trans[input_1].input.value = minNumber.ToString();
            }
        }
    }

    void Input_2Limiting()
    {
        bool isNumber = int.TryParse(Trans[input_2].input.value, out number);
        if (isNumber)
        {
            // Power has no upper clamp beyond int range; "-50" becomes "0".
            if (int.Parse(Trans[input_2].input.value) <= minNumber)
            {
                Trans[input_2].input.value = minNumber.ToString();
            }
        }
    }
}
