/*
 * Opens the options window when the show_options_set_wnd notification arrives, and turns the
 * window's button events into changes to the shared settings in SetDataMgr. The sound and audio
 * toggles flip the Is_sound and Is_audio flags and set the AudioManager volumes. The five item
 * toggles add or remove an OptionsType value in systemSetInfo.show_ption, and after each change
 * the window is asked to redraw the matching control. When the window closes, the two flags are
 * written to PlayerPrefs and every listener is removed.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// 设置选项界面
/// </summary>
public class OptionsSetMediator : BaseMediator<OptionsSetMediator, OptionsSetWindow>
{

    public OptionsSetMediator() : base(null){}

    #region --NotificationInterests--
    public override IList<string> ListNotificationInterests()
    {
        List<string> tempList = new List<string>();
        tempList.Add("show_options_set_wnd");
        return tempList;
    }

    public override void HandleNotification(INotification Notification)
    {
        switch (Notification.Name)
        {
            case "show_options_set_wnd":  //--展示界面
                Notification.Receive(OpenWnd);
                break;
        }

    }
    #endregion

    #region --Open/Close--
    private void OpenWnd()
    {
        // The window is created and subscribed only while no view is held, so a repeat
        // notification while it is open does nothing.
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<OptionsSetWindow>("Prefabs/UI/Panel/Set/OptionsSet Panel", UIMgr.Layer.UI);
            AddEvent();
        }
    }

    private void AddEvent()
    {
        if (View == null)
        {
            Debuger.LogError("OptionsSetWindow is null!!");
            return;
        }
        View.AddListener("PreClose", OnPreClose);
        View.AddListener("sound_btn", OnSoundBtn);
        View.AddListener("audio_btn", OnAudioBtn);
        View.AddListener("item_control", OnItemControl);
        View.AddListener("item1_control", OnItem1Control);
        View.AddListener("item2_control", OnItem2Control);
        View.AddListener("item3_control", OnItem3Control);
        View.AddListener("item4_control", OnItem4Control);
    }

    /// <summary>
    /// Each key combines the user id with a suffix, so user 1234 gets "1234_sound" and
    /// "1234_audio". This keeps the flags separate for each user id on the device.
    /// </summary>
    private void OnPreClose()
    {
        PlayerPrefs.SetInt(Singleton<UserDataMgr>.Instance.UserID + "_sound", Singleton<SetDataMgr>.Instance.Is_sound);       //--暂存音效设置

        PlayerPrefs.SetInt(Singleton<UserDataMgr>.Instance.UserID + "_audio", Singleton<SetDataMgr>.Instance.Is_audio);       //--暂存音乐设置  
        // RemoveEvent must run before View is cleared. It logs an error and returns early when the
        // view is null, which would leave the listeners attached.
        RemoveEvent();
        View = null;
    }


    private void RemoveEvent()
    {
        if (View == null)
        {
            Debuger.LogError("OptionsSetWindow is null!!");
            return;
        }
        View.RemoveListener("PreClose", OnPreClose);
        View.RemoveListener("sound_btn", OnSoundBtn);
        View.RemoveListener("audio_btn", OnAudioBtn);
        View.RemoveListener("item_control", OnItemControl);
        View.RemoveListener("item1_control", OnItem1Control);
        View.RemoveListener("item2_control", OnItem2Control);
        View.RemoveListener("item3_control", OnItem3Control);
        View.RemoveListener("item4_control", OnItem4Control);
    }
    #endregion

    #region --公共接口--

    private void OnSoundBtn()
    {
        // A flag of 1 becomes 0, and the music volume is rebuilt from systemSetInfo.sound divided
        // by 10000, so 7500 gives 0.75. Any other flag value becomes 1 and the volume drops to 0.
        if (Singleton<SetDataMgr>.Instance.Is_sound == 1)
        {
            Singleton<SetDataMgr>.Instance.Is_sound = 0;
            SingletonMB<AudioManager>.Instance.MusicVolume = (Singleton<SetDataMgr>.Instance.systemSetInfo.sound / 10000f);
        }
        else
        {
            Singleton<SetDataMgr>.Instance.Is_sound = 1;
            SingletonMB<AudioManager>.Instance.MusicVolume = 0;
        }
        // Unity's object test is false for a null or destroyed view, so the redraw is skipped once
        // the window is gone.
        if (View)
        {
            View.UpdateSoundIcon();
        }
    }

    private void OnAudioBtn()
    {
        // This is the same toggle for the audio flag, and it sets SoundVolume from
        // systemSetInfo.audio divided by 10000.
        if (Singleton<SetDataMgr>.Instance.Is_audio == 1)
        {
            Singleton<SetDataMgr>.Instance.Is_audio = 0;
            SingletonMB<AudioManager>.Instance.SoundVolume = (Singleton<SetDataMgr>.Instance.systemSetInfo.audio / 10000f);
        }
        else
        {
            Singleton<SetDataMgr>.Instance.Is_audio = 1;
            SingletonMB<AudioManager>.Instance.SoundVolume = 0;
        }
        if (View)
        {
            View.UpdateAudioIcon();
        }
    }

    /// <summary>
    /// Each item handler toggles one OptionsType and then redraws the control for that same type.
    /// The value passed to ValueJudgment and to UpdateMsgBtn must therefore match.
    /// </summary>
    private void OnItemControl()
    {
        ValueJudgment((int)OptionsType.Smoke);
        if (View)
        {
            View.UpdateMsgBtn((int)OptionsType.Smoke);
        }
    }

    private void OnItem1Control()
    {
        ValueJudgment((int)OptionsType.Battle);
        if (View)
        {
            View.UpdateMsgBtn((int)OptionsType.Battle);
        }
    }
    
    private void OnItem2Control()
    {
        ValueJudgment((int)OptionsType.Effect);
        if (View)
        {
            View.UpdateMsgBtn((int)OptionsType.Effect);
        }
    }

    private void OnItem3Control()
    {
        ValueJudgment((int)OptionsType.HighDefinitionModel);
        if (View)
        {
            View.UpdateMsgBtn((int)OptionsType.HighDefinitionModel);
        }
    }

    private void OnItem4Control()
    {
        ValueJudgment((int)OptionsType.Commander);
        if (View)
        {
            View.UpdateMsgBtn((int)OptionsType.Commander);
        }
    }



    private void ValueJudgment(int type)
    {
        // Toggles membership in the list. If show_ption holds 1 and 3, type 3 leaves only 1, while
        // type 2 gives 1, 3, 2. The Contains check keeps this path from adding duplicates. The
        // change reaches the server only when systemSetInfo is next sent through
        // SetProxy.SendSystemSetReq.
        if (Singleton<SetDataMgr>.Instance.systemSetInfo.show_ption.Contains(type))
        {
            Singleton<SetDataMgr>.Instance.systemSetInfo.show_ption.Remove(type);
        }
        else
        {
            Singleton<SetDataMgr>.Instance.systemSetInfo.show_ption.Add(type);
        }
    }


    #endregion
}
