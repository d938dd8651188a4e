/*
 * Shows the upgrade popup for one LionSkillData and turns its upgrade and reset clicks into
 * LionProxy requests. The shown skill is kept in the data field, which LionProxy's refreshes
 * redraw after upgrade and reset responses. Closing the popup clears both the view and the data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class LionSkillUpgradeMediator : BaseMediator<LionSkillUpgradeMediator, LionSkillUpgradePopup>
{
    /// <summary>
    /// The item id passed to the confirmation popup for a skill reset.
    /// </summary>
    private int resetPropId = 1103047;

    public LionSkillUpgradeMediator() : base()
    {
    }
    LionSkillData data;

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add("ShowLionSkillUpgrade");
        return list;
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "ShowLionSkillUpgrade":
                notification.Receive<LionSkillData>(OpenWindow);
                break;
            default:
                break;
        }
    }
    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnPreClose);
        }
    }

    internal void RefreshView()
    {
        if (View != null)
        {
            View.Refresh(data);
        }
    }

    void OnPreClose()
    {
        RemoveEvent();
        View = null;
        data = null;
    }
    void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
        }
    }

    /// <summary>
    /// The field is replaced even when the popup is already open, so the next refresh shows the new
    /// skill. The load callback draws the skill that was passed in.
    /// </summary>
    void OpenWindow(LionSkillData data)
    {
        this.data = data;
        if (View)
        {
            return;
        }
        Singleton<UIMgr>.Instance.PushUIAsync<LionSkillUpgradePopup>("Prefabs/UI/Panel/Lion/LionSkillUpgrade Popup", (a) =>
            {
                if (a != null)
                {

                    View = a;
                    AddEvent();
                    a.Refresh(data);
                }
            }, UIMgr.Layer.UI);
    }

    /// <summary>
    /// At max level a toast is shown and no request is sent. Otherwise the sound plays and the next
    /// level is requested. Example: level 4 of 10 requests level 5.
    /// </summary>
    internal void UpgradeClick()
    {
        if (data == null)
        {
            return;
        }
        if (data.CurLevel==data.MaxLv)
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Lion_Skill_max_level"));
            return;
        }
        SingletonMB<AudioManager>.Instance.PlaySound(GameSoundEnum.CITY_LION_SKILL_UPGRADE);

        //执行升级
        BaseProxy<LionProxy>.Instance.SendLionUpgradeSkillReq(data.SkillId, data.CurLevel + 1);
    }



    /// <summary>
    /// Asks the confirmation mediator to show the reset item; the reset request is sent only from
    /// its confirm callback.
    /// </summary>
    internal void ResetClick()
    {
        if (data == null)
        {
            return;
        }
        // The callback uses the skill id taken when the confirmation was requested, so it does
        // not depend on the data field still being set when it runs.
        var skillId = data.SkillId;
        AppFacade.Instance.SendNotification("use_item_sub_ensure", resetPropId, new System.Action(() =>
        {
            BaseProxy<LionProxy>.Instance.SendLionResetSkillReq(skillId);
        }));
  
    }
}
