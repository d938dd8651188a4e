/*
 * Lets the player pick how much of one resource type to invest, using a slider and plus and minus
 * buttons, and reports each pick to MagicMineDataMgr through SetCurSelAmt. Init stores the type
 * and wires the handlers. It then checks the player's stock against the data manager's lower and
 * upper invest limits to decide whether selection is enabled. Every handler first checks bCanSlide
 * and snaps the slider to 0 when it is off. Otherwise the number is kept between 0 and the smaller
 * of topLimit and GetRemainAmt.
 */
using UnityEngine;

public class ItemSelectResView : MonoBehaviour {

    private const string dec_btn = "containerSelect/decBtn";
    private const string inc_btn = "containerSelect/incBtn";
    private const string slider = "containerSelect/slider";
    private const string select_num_lbl = "containerNum/lbl";

    private const string res_not_enough_lbl = "resNotEnoughLbl";
    private const string res_spr = "spr";
    UITransContainer Trans;

    /// <summary>
    /// The smaller of the player's stock and the configured InvestTopLimit. The slider's full range
    /// maps onto this number.
    /// </summary>
    private int topLimit;

    private bool bCanSlide = false;

    private ItemBaseType type;

    private int curSelectNum = 0;

    public void InitTrans() {
        Trans = new UITransContainer(base.transform);
        Trans.Init(new string[] {
            dec_btn,
            inc_btn,
            slider,
            select_num_lbl,
            res_not_enough_lbl,
            res_spr
        });

        Trans[slider].sliderOnChange = OnSliderChange;
        Trans[inc_btn].onClick = OnIncBtnClick;
        Trans[dec_btn].onClick = OnDecBtnClick;
    }

    public void Init(ItemBaseType resType) {
        // type must be set before InitTrans wires the handlers that read it.
        type = resType;
        InitTrans();
        InitView(type);
    }

    public void InitView(ItemBaseType type) {
        Trans[res_spr].spriteName = Singleton<MagicMineDataMgr>.Instance.GetSpriteName(type);

        // 取最小
        int baseNum = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(type);
        topLimit = Mathf.Min(baseNum, Singleton<MagicMineDataMgr>.Instance.InvestTopLimit);

        // Example with a lower limit of 500 and a top limit of 1000: a stock of 300 shows
        // ResNotEnough, while a stock of 2000 gives topLimit 1000 and enables selection. The
        // second branch is reached only when the top limit itself is below the lower limit, for
        // example a top of 400, so that no amount can qualify.
        if (baseNum < Singleton<MagicMineDataMgr>.Instance.InvestLowerLimit) {
            Trans[res_not_enough_lbl].activeSelf = true;
            Trans[select_num_lbl].activeSelf = false;
            Trans[res_not_enough_lbl].text = UIUtil.XLAT("ResNotEnough");

            bCanSlide = false;
        } else if (topLimit < Singleton<MagicMineDataMgr>.Instance.InvestLowerLimit) {
            Trans[res_not_enough_lbl].activeSelf = true;
            Trans[select_num_lbl].activeSelf = false;

            Trans[res_not_enough_lbl].text = UIUtil.XLAT("ForbiddenInvest");

            bCanSlide = false;
        } else {
            Trans[res_not_enough_lbl].activeSelf = false;
            Trans[select_num_lbl].activeSelf = true;
            bCanSlide = true;
        }
    }
   

    void UpdateSelectNumLbl() {
        Trans[select_num_lbl].text = DataUtil.NumberFormatShort(curSelectNum);
    }

    void OnDecBtnClick() {

        if (!bCanSlide) {
            Trans[slider].slider.value = 0;
            return;
        }

        if (curSelectNum - 1 >= 0) {
            curSelectNum -= 1;
        }

        UpdateSelectNumLbl();

        Singleton<MagicMineDataMgr>.Instance.SetCurSelAmt(type, curSelectNum);
    }

    void OnIncBtnClick() {
        if (!bCanSlide) {
            Trans[slider].slider.value = 0;
            return;
        }

        // The cap is the smaller of topLimit and whatever GetRemainAmt reports for this type.
        int remainder = Mathf.Min(topLimit, Singleton<MagicMineDataMgr>.Instance.GetRemainAmt(type));

        if (curSelectNum + 1 <= remainder) {
            curSelectNum += 1;
        }

        UpdateSelectNumLbl();
        Singleton<MagicMineDataMgr>.Instance.SetCurSelAmt(type, curSelectNum);
    }

    void OnSliderChange() {
        if (!bCanSlide) {
            Trans[slider].slider.value = 0;
            return;
        }

        // Worked case: topLimit 500 with the slider at 0.4 gives 200. If GetRemainAmt reports 120,
        // the pick is clamped to 120, and UpdateSlider then moves the handle back to 120/500 =
        // 0.24.
        int selectNum = (int)(topLimit * Trans[slider].sliderValue);
        int remainder = Mathf.Min(topLimit, Singleton<MagicMineDataMgr>.Instance.GetRemainAmt(type));
        if (selectNum > remainder) {
            curSelectNum = remainder;
        } else {
            curSelectNum = selectNum;
        }

        UpdateSlider();
        UpdateSelectNumLbl();

        Singleton<MagicMineDataMgr>.Instance.SetCurSelAmt(type, curSelectNum);
    }

    void UpdateSlider() {
        // This division runs only while bCanSlide is true, which requires topLimit to be at or
        // above the lower invest limit.
        Trans[slider].slider.Set((float)curSelectNum / topLimit, false);
    }

}
