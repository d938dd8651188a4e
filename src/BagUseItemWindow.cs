/*
 * Popup for using several of one item: the slider picks how many, from 1 up to the count owned,
 * and the use button broadcasts that number. When SetUnitQuantity has given a positive amount per
 * item, the window also previews the total after use from QuickBuyUseDataMgr's message. In that
 * case it also suggests a slider start value. SetUnitQuantity therefore has to run before
 * RefreshView for the preview and suggestion to appear.
 */
using UnityEngine;

// 弹出界面
public class BagUseItemWindow : BagPopupWindowBase
{
    public const string useBtn = "useBtn";
    public const string descLab = "descLab";

    /// <summary>
    /// Label for the after-use total, shown only by UpdateAfterUseNum.
    /// </summary>
    private const string AfterUseNum = "AfterUseNum";

    /// <summary>
    /// Amount that one item provides; it is -1 until SetUnitQuantity, and any value of 0 or less
    /// turns the preview off.
    /// </summary>
    private int _unitQuanity = -1;
    private int _userOwn = -1;

    protected override void OnInit()
    {
        // Registered before base.OnInit, whose InitEvent call wires useBtn.
        Trans.Init(useBtn, descLab, AfterUseNum);
        base.OnInit();
    }

    public void SetUnitQuantity(int num)
    {
        _unitQuanity = num;
    }

    protected override void OnSliderChange(int value)
    {
        UIUtil.SetBtnGray(Trans[useBtn], value <= 0);

        if (_unitQuanity > 0)
        {
            UpdateAfterUseNum();
        }
    }

    protected override void Start()
    {
        Trans[wordLab].text = UIUtil.XLAT("PropSpeedText11", true, true);
        Trans[useBtn].label.text = UIUtil.XLAT("Use", true, true);
    }

    protected override void InitEvent()
    {
        // Calls the base first so the slider stays subscribed; the base OnPreClose unsubscribes
        // it.
        base.InitEvent();
        Trans[useBtn].onClick = () =>
        {
            Broadcast(useBtn, mSlider.CurrentValue);
        };
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
    }

    public override void RefreshView(int propid)
    {
        ItemBase itemBase = new ItemBase(propid, ItemType.propItem);
        mBlock.InitBlock(itemBase, false);
        if(itemBase.CfgData != null)
        {
            Trans[nameLab].text = itemBase.displayName;
            Trans[descLab].text = itemBase.displayDescribe;
            SoltaTo.PB.Proto.ItemsField info = Singleton<ServerDataMgr>.Instance.GetItemInfo(propid);
            // With no server record the slider range is left as it was.
            if(info != null)
            {
                _userOwn = Singleton<ServerDataMgr>.Instance.GetItemInfo(propid).count;
                // A count of 0 or less logs and returns before the preview and the suggestion.
                if (_userOwn <= 0)
                {
                    Debuger.LogError("BagUseItemWindow RefreshView _userOwn <= 0");
                    return;
                }
                mSlider.SetMaxValue(_userOwn);
                mSlider.SetDefaultValue(1);
            }
        }

        if (_unitQuanity > 0)
        {
            UpdateAfterUseNum();
            UpdateSuggestUseNum();
        }
    }

    private void UpdateAfterUseNum()
    {
        QuickBuyMsgBody quickInfo = Singleton<QuickBuyUseDataMgr>.Instance.msg;
        if (quickInfo != null && quickInfo.lvlUpVO == null)
        {
            // Resource case: after-use = slider value × unit + owned, e.g. 3 × 500 + 200 = 1700,
            // shown red against a need of 2000; when need is 0 or less only the total appears.
            long usedNum = mSlider.CurrentValue * _unitQuanity;
            long afterUseNum = usedNum + quickInfo.ownNum;
            string afterTx = DataUtil.NumberFormatShort(afterUseNum);
            string needTx = DataUtil.NumberFormatShort(quickInfo.needNum);
            string afterTx2 = afterUseNum >= quickInfo.needNum ? afterTx : string.Format("[FF0000]{0}[-]", afterTx);
            string tx = quickInfo.needNum <= 0 ? afterTx2 : string.Format("{0}/{1}", afterTx2, needTx);

            Trans[AfterUseNum].activeSelf = true;
            Trans[AfterUseNum].text = string.Format("{0}: {1}", string.Format(UIUtil.XLAT("AfterUse"), quickInfo.title), tx);
        }else if (quickInfo != null && quickInfo.lvlUpVO != null)
        {
            // The level-up case uses the current experience and the level's maximum instead,
            // computed in int.
            int usedNum = mSlider.CurrentValue * _unitQuanity;
            int afterUseNum = usedNum + quickInfo.lvlUpVO.curExpNum;
            string afterTx = DataUtil.NumberFormatShort(afterUseNum);
            string needTx = DataUtil.NumberFormatShort(quickInfo.lvlUpVO.curMaxExp);
            string afterTx2 = afterUseNum >= quickInfo.lvlUpVO.curMaxExp ? afterTx : string.Format("[FF0000]{0}[-]", afterTx);
            string tx = quickInfo.lvlUpVO.curMaxExp <= 0 ? afterTx2 : string.Format("{0}/{1}", afterTx2, needTx);

            Trans[AfterUseNum].activeSelf = true;
            Trans[AfterUseNum].text = string.Format("{0}: {1}", string.Format(UIUtil.XLAT("AfterUse"), quickInfo.title), tx);
        }
    }

    //公式：MAX[((总需求数量-拥有数量) / 弹出道具可穿戴等级提供数值),1]
    private void UpdateSuggestUseNum()
    {
        QuickBuyMsgBody quickInfo = Singleton<QuickBuyUseDataMgr>.Instance.msg;
        if (quickInfo == null)
        {
            Debuger.LogError("UpdateSuggestUseNum QuickBuyUseDataMgr.Instance.msg is null!");
            return;
        }

        // With no need target there is no suggestion, and the start value of 1 set by RefreshView
        // stays.
        if (quickInfo.needNum <= 0)
        {
            return;
        }

        // Needed minus owned, divided by the unit amount, rounded up and capped at the owned item
        // count, becomes the slider start: need 2000, own 200 and unit 500 give 3.6, so 4, or 3 if
        // only 3 items are owned.
        float suggestTx = (float)(quickInfo.needNum - quickInfo.ownNum) / _unitQuanity;
        double suggestNum = System.Math.Ceiling(suggestTx);
        suggestNum = System.Math.Min(_userOwn, suggestNum);
        mSlider.SetDefaultValue((int)suggestNum);
    }
}
