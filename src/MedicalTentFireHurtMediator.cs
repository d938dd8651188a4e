/*
 * Runs the fire-soldier popup. A "show_medical_tent_fire_hurt" notification opens the window if
 * none is open and loads the soldier id and count. Slider, add and decrease events keep
 * curSelectNum within 0 to topLimit, and the fire button sends the request through
 * MedicalTentProxy. On "FIRE_SOLDIER_RESP" it closes the window and sends "fire_hurt_soldier_resp"
 * with the count that remains. View listeners are added when the window is pushed, and on PreClose
 * they are removed and View is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;


public class MedicalTentFireHurtMediator : BaseMediator<MedicalTentFireHurtMediator, MedicalTentFireHurtWindow>
{
    /// <summary>
    /// Number of soldiers chosen to fire, from 0 to topLimit; Init sets it to topLimit.
    /// </summary>
    private int curSelectNum;
    /// <summary>
    /// Stays -1 until the first Init.
    /// </summary>
    private int soldierID = -1;
    private int topLimit = 100;

    void AddEvent()
    {
        if (View)
        {
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener(MedicalTentFireHurtWindow.FIRE_SOLDIER, OnFireSoldierClick);
            View.AddListener(MedicalTentFireHurtWindow.ADD, OnAddClick);
            View.AddListener(MedicalTentFireHurtWindow.DECREASE, OnDecreaseClick);
            View.AddListener<float>(MedicalTentFireHurtWindow.SLIDER_CHANGE, OnSliderChange);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener(MedicalTentFireHurtWindow.FIRE_SOLDIER, OnFireSoldierClick);
            View.RemoveListener(MedicalTentFireHurtWindow.ADD, OnAddClick);
            View.RemoveListener(MedicalTentFireHurtWindow.DECREASE, OnDecreaseClick);
            View.RemoveListener<float>(MedicalTentFireHurtWindow.SLIDER_CHANGE, OnSliderChange);
        }
    }

    void OnCloseWin()
    {
        RemoveEvent();
        // With View cleared, the next show pushes a new window and adds the listeners again.
        View = null;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> notification_list = new List<string>();
        notification_list.Add("show_medical_tent_fire_hurt");
        notification_list.Add("FIRE_SOLDIER_RESP");

        return notification_list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "show_medical_tent_fire_hurt":
                notification.Receive<MedicalTentFireVO>(HandleShowMedicalTentFireWindow);
                break;
            case "FIRE_SOLDIER_RESP":
                notification.Receive(HandleFireSoldierResp);
                break;
            default:
                break;
        }
    }

    void HandleFireSoldierResp()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View,UIMgr.Layer.UI);
        }

        MedicalTentFireVO vo = new MedicalTentFireVO();
        vo.SoliderID = soldierID;
        // Sends the count left after firing: with topLimit 10 and 3 chosen, Num is 7.
        vo.Num = topLimit - curSelectNum;
        AppFacade.Instance.SendNotification<MedicalTentFireVO>("fire_hurt_soldier_resp", vo);
    }

    void HandleShowMedicalTentFireWindow(MedicalTentFireVO vo)
    {
        if (vo == null)
        {
            return;
        }

        if (View == null)
        {
            // The view is assigned before AddEvent, because AddEvent does nothing while View is
            // null.
            base.ViewComponent = Singleton<UIMgr>.Instance.PushUI<MedicalTentFireHurtWindow>("Prefabs/UI/Panel/MedicalTent/FireHurtSoldier Panel", UIMgr.Layer.UI);
            AddEvent();
        }

        // Init resets curSelectNum, so each show starts from the whole count, as a new window does.
        Init(vo);
    }
    void OnSliderChange(float sliderValue)
    {
        // Turns the 0 to 1 slider value into a count, for example topLimit 7 and slider 0.3 give
        // RoundToInt(2.1) = 2.
        curSelectNum = Mathf.RoundToInt(topLimit * sliderValue);
        View.UpdateNumLabel(curSelectNum.ToString());
        DetectToSetBtnState();
    }

    void OnAddClick()
    {
        if (curSelectNum + 1 <= topLimit)
        {
            curSelectNum += 1;
            // When topLimit is 0 the guard fails, so this division never divides by zero; this
            // path does not call UpdateNumLabel.
            View.SetSliderValue((float)curSelectNum / (float)topLimit);
            DetectToSetBtnState();
        }
    }

    void OnDecreaseClick()
    {
        if (curSelectNum - 1 >= 0)
        {
            curSelectNum -= 1;
            View.SetSliderValue((float)curSelectNum / (float)topLimit);
            DetectToSetBtnState();
        }
    }

    void OnFireSoldierClick()
    {
        // Sends the chosen count; the window stays open until FIRE_SOLDIER_RESP arrives.
        BaseProxy<MedicalTentProxy>.Instance.SendFireSoldierReq(soldierID, curSelectNum);
    }

    void DetectToSetBtnState()
    {
        // A count of zero disables the fire button.
        if (curSelectNum == 0)
        {
            View.SetFireBtnState(false);
        }
        else
        {
            View.SetFireBtnState(true);
        }
    }
    
    void Init(MedicalTentFireVO vo)
    {
        soldierID = vo.SoliderID;
        topLimit = vo.Num;
        // Starts at the full count with the slider at 1, so the count, slider and label agree.
        curSelectNum = topLimit;
        if (View)
        {
            View.SetSliderValue(1f);
            View.UpdateNumLabel(curSelectNum.ToString());
            DetectToSetBtnState();
        }
    }
}
