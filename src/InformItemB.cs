/*
 * Shows one notification-setting row with a localized label and an on/off switch. UpdateView takes
 * a notification code. It picks the label text for that code and sets the switch sprite by
 * checking whether the code is in SetDataMgr's systemSetInfo.msg_notification collection. Clicking
 * the switch adds or removes the stored code in that same shared collection and flips the sprite.
 * OnInit must run first so the Trans lookups resolve, and UpdateView must run before any click so
 * the field type holds the row's code.
 */
using UnityEngine;
using System;

public class InformItemB : UIBase
{
    /// <summary>
    /// Holds the code last passed to UpdateView, which OnSliderBtn uses as the key to add or
    /// remove; it stays 0 until UpdateView runs.
    /// </summary>
    private int type; 

    private const string autoTranslateSlider = "autoTranslateSlider";
    private const string label = "autoTranslateSlider/label";


    public InformItemB()
    {
    }

    protected override void OnInit()
    {
        // Registers both child paths so the Trans lookups here and in the other methods can
        // resolve them.
        Trans.Init(autoTranslateSlider, label);

        Trans[autoTranslateSlider].onClick = OnSliderBtn;
    }

    public void UpdateView(int index)
    {
        // TypeJudging reads its argument, not the field, so the order of these two lines does not
        // change what is displayed.
        TypeJudging(index);
        type = index;
    }


    void TypeJudging(int type)
    { 
        // Only codes from 1000 through 11003 get their switch refreshed, and a code outside that
        // range leaves the sprite as it was. A code inside the range with no case below, such as
        // 8000, gets its switch refreshed but keeps the previous label text.
        if(type >= 1000 && type <= 11003)
        {
            OnOrOff(type);
        }
        switch (type)
        {
            case 1000:
                Trans[label].text = UIUtil.XLAT("TrainingNotice");
                break;
            case 2000:
                Trans[label].text = UIUtil.XLAT("ReconnaissanceNotice");
                break;
            case 3000:
                Trans[label].text = UIUtil.XLAT("PersonalMailReminder");
                break;
            case 4000:
                Trans[label].text = UIUtil.XLAT("UnionMailReminder");
                break;
            case 5000:
                Trans[label].text = UIUtil.XLAT("OpenTheReminder");
                break;
            case 6000:
                Trans[label].text = UIUtil.XLAT("ResourcesReminder");
                break;
            case 7000:
                Trans[label].text = UIUtil.XLAT("OfficialChatReminder");
                break;
            case 8001:
                Trans[label].text = UIUtil.XLAT("UnionGiftReminder");
                break;
            case 8002:
                Trans[label].text = UIUtil.XLAT("OnlineGiftReminder");
                break;
            case 8003:
                Trans[label].text = UIUtil.XLAT("NewPlayerGiftReminder");
                break;
            case 8004:
                Trans[label].text = UIUtil.XLAT("FightingGiftReminder");
                break;
            case 8005:
                Trans[label].text = UIUtil.XLAT("MonthGiftReminder");
                break;
            case 8006:
                Trans[label].text = UIUtil.XLAT("DayGiftReminder");
                break;
            case 8007:
                Trans[label].text = UIUtil.XLAT("ActiveGiftReminder");
                break;
            case 9000:
                Trans[label].text = UIUtil.XLAT("TroopsReturnReminder");
                break;
            case 10000:
                Trans[label].text = UIUtil.XLAT("VipFailureReminder");
                break;
            case 11001:
                Trans[label].text = UIUtil.XLAT("NewKingReminder");
                break;
            case 11002:
                Trans[label].text = UIUtil.XLAT("UnionCannonReminder");
                break;
            case 11003:
                Trans[label].text = UIUtil.XLAT("CrossServiceWinReminder");
                break; 
        }
    }


    void OnOrOff(int type)
    {
        // For example, if msg_notification holds 3000, a row given 3000 shows TY_SwitchOn and a
        // row given 4000 shows TY_SwitchOff.
        if (Singleton<SetDataMgr>.Instance.systemSetInfo.msg_notification.Contains(type))
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOn";
            
        }
        else
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOff";
        }
    }

    void OnSliderBtn()
    {
        // The sprite and the stored collection change together, so after each click the switch
        // matches the setting. A click before any UpdateView toggles code 0.
        if (Singleton<SetDataMgr>.Instance.systemSetInfo.msg_notification.Contains(type))
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOff";
            Singleton<SetDataMgr>.Instance.systemSetInfo.msg_notification.Remove(type);
        }
        else
        {
            Trans[autoTranslateSlider].sprite.spriteName = "TY_SwitchOn";
            Singleton<SetDataMgr>.Instance.systemSetInfo.msg_notification.Add(type);
        }
    }
}
