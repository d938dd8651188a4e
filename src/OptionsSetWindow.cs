/*
 * Full-screen system options window. OnInit caches systemSetInfo and paints the music and
 * sound-effect toggles from SetDataMgr's Is_sound and Is_audio. It also paints five option
 * switches by checking whether codes 200 through 204 are in show_ption. Start fills the title and
 * all labels. Each click only broadcasts an event name such as sound_btn or item3_control; the
 * window changes no setting itself. The display changes only when UpdateView, UpdateSoundIcon,
 * UpdateAudioIcon or UpdateMsgBtn is called.
 */
using UnityEngine;
using System;

public class OptionsSetWindow : UIFullScreen
{
    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string BackButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string soundTitlesLbl = "bgTex/soundSetSpr/soundTitlesLbl";
    private const string soundIconSpr = "bgTex/soundSetSpr/soundIconSpr";
    private const string soundLbl = "bgTex/soundSetSpr/soundIconSpr/soundLbl";
    private const string soundBtn = "bgTex/soundSetSpr/soundIconSpr/soundBtn";
    private const string audioIconSpr = "bgTex/soundSetSpr/AudioIconSpr";
    private const string AudioIconLbl = "bgTex/soundSetSpr/AudioIconSpr/AudioIconLbl";
    private const string audioBtn = "bgTex/soundSetSpr/AudioIconSpr/audioBtn";
    private const string scrollView = "bgTex/scrollView";
    private const string Table = "bgTex/scrollView/Table";

    /// <summary>
    /// Each option group has a title, a switch and an explanation label. The group without a suffix
    /// uses code 200, and suffixes 1 through 4 use codes 201 through 204.
    /// </summary>
    private const string titleLbl = "bgTex/scrollView/Table/optionItemA/titleLbl";
    private const string autoTranslateSlider = "bgTex/scrollView/Table/optionItemA/optionItemB/autoTranslateSlider";
    private const string explainLbl = "bgTex/scrollView/Table/optionItemA/optionItemB/autoTranslateSlider/explainLbl";

    private const string titleLbl1 = "bgTex/scrollView/Table/optionItemA1/titleLbl1";
    private const string explainLbl1 = "bgTex/scrollView/Table/optionItemA1/optionItemB1/autoTranslateSlider1/explainLbl1";
    private const string autoTranslateSlider1 = "bgTex/scrollView/Table/optionItemA1/optionItemB1/autoTranslateSlider1";

    private const string titleLbl2 = "bgTex/scrollView/Table/optionItemA2/titleLbl2";
    private const string explainLbl2 = "bgTex/scrollView/Table/optionItemA2/optionItemB2/autoTranslateSlider2/explainLbl2";
    private const string autoTranslateSlider2 = "bgTex/scrollView/Table/optionItemA2/optionItemB2/autoTranslateSlider2";

    private const string autoTranslateSlider3 = "bgTex/scrollView/Table/optionItemA3/optionItemB3/autoTranslateSlider3";
    private const string explainLbl3 = "bgTex/scrollView/Table/optionItemA3/optionItemB3/autoTranslateSlider3/explainLbl3";
    private const string titleLbl3 = "bgTex/scrollView/Table/optionItemA3/titleLbl3";

    private const string explainLbl4 = "bgTex/scrollView/Table/optionItemA4/optionItemB4/autoTranslateSlider4/explainLbl4";
    private const string autoTranslateSlider4 = "bgTex/scrollView/Table/optionItemA4/optionItemB4/autoTranslateSlider4";
    private const string titleLbl4 = "bgTex/scrollView/Table/optionItemA4/titleLbl4";

    private int numi;
    private int numj;

    /// <summary>
    /// Each button has one event name, and item_control through item4_control belong to the
    /// switches for codes 200 through 204.
    /// </summary>
    public const string close_wnd = "close_wnd";//关闭
    public const string sound_btn = "sound_btn";//背景音乐开关按钮
    public const string audio_btn = "audio_btn";//音效开关按钮
    public const string item_control = "item_control";//任务指导开关按钮
    public const string item1_control = "item1_control";
    public const string item2_control = "item2_control";
    public const string item3_control = "item3_control";
    public const string item4_control = "item4_control";

    /// <summary>
    /// This is cached in OnInit, but the paint methods read SetDataMgr's systemSetInfo directly
    /// rather than this field.
    /// </summary>
    private SoltaTo.PB.Proto.SystemSetInfo info;

#region function
    public OptionsSetWindow()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(closeBtn, BackButton, soundTitlesLbl, soundIconSpr, soundLbl, soundBtn, audioIconSpr, AudioIconLbl, audioBtn, scrollView, Table, titleLbl, autoTranslateSlider, explainLbl, explainLbl4, titleLbl2, autoTranslateSlider2, explainLbl2, autoTranslateSlider1, explainLbl1, titleLbl1, autoTranslateSlider3, explainLbl3, titleLbl3,
            autoTranslateSlider4, titleLbl4, NameLabel);

        info = Singleton<SetDataMgr>.Instance.systemSetInfo;

        // UpdateView runs here, before Start, so the switches show the stored state before any
        // label text is filled in.
        UpdateView();

        InitEvent();
    }

    void Start()
    {
        //标题
        SetTitleName(NameLabel, "SystemOptions");

        Trans[soundTitlesLbl].text = UIUtil.XLAT("Sound", true, true);
        Trans[soundLbl].text = UIUtil.XLAT("Sound");
        Trans[AudioIconLbl].text = UIUtil.XLAT("SoundEffects");

        Trans[titleLbl].text = UIUtil.XLAT("TaskHints", true);
        Trans[explainLbl].text = UIUtil.XLAT("TaskHintsIcon");

        Trans[titleLbl1].text = UIUtil.XLAT("EquipmentDisplay", true);
        Trans[explainLbl1].text = UIUtil.XLAT("WhetherEquipmentDisplay");

        Trans[titleLbl2].text = UIUtil.XLAT("Preferred", true);
        Trans[explainLbl2].text = UIUtil.XLAT("PreferredTroops");

        Trans[titleLbl3].text = UIUtil.XLAT("OutOfView", true);
        Trans[explainLbl3].text = UIUtil.XLAT("SwitchDestination");

        Trans[titleLbl4].text = UIUtil.XLAT("AreaDisplay", true);
        Trans[explainLbl4].text = UIUtil.XLAT("ChatChannelDisplay");
    }


    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
        Trans[soundBtn].onClick = OnSoundBtn;
        Trans[audioBtn].onClick = OnAudioBtn;
        Trans[autoTranslateSlider].onClick = OnItemControl;
        Trans[autoTranslateSlider1].onClick = OnItem1Control;
        Trans[autoTranslateSlider2].onClick = OnItem2Control;
        Trans[autoTranslateSlider3].onClick = OnItem3Control;
        Trans[autoTranslateSlider4].onClick = OnItem4Control;
    }
#endregion

    /// <summary>
    /// Repaints both sound toggles and all five option switches in one call. The unsuffixed switch
    /// maps to code 200, and suffixes 1 through 4 map to codes 201 through 204.
    /// </summary>
    public void UpdateView()
    {
        UpdateAudioIcon();
        UpdateSoundIcon();

        //基础按钮
        Trans[autoTranslateSlider].sprite.spriteName = ValueJudgment(200);
        Trans[autoTranslateSlider1].sprite.spriteName = ValueJudgment(201);
        Trans[autoTranslateSlider2].sprite.spriteName = ValueJudgment(202);
        Trans[autoTranslateSlider3].sprite.spriteName = ValueJudgment(203);
        Trans[autoTranslateSlider4].sprite.spriteName = ValueJudgment(204);
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void OnSoundBtn()
    { 
        Broadcast(sound_btn);
    }

    void OnAudioBtn()
    {
        Broadcast(audio_btn);
    }

    void OnItemControl()
    {
        Broadcast(item_control);
    }

    void OnItem1Control()
    {
        Broadcast(item1_control);
    }

    void OnItem2Control()
    {
        Broadcast(item2_control);
    }

    void OnItem3Control()
    {
        Broadcast(item3_control);
    }
    void OnItem4Control()
    {
        Broadcast(item4_control);
    }

    public void UpdateSoundIcon()
    {
        // When Is_sound is 1, the TY_YinYue01 icon is shown with the switch off. Any other value
        // shows TY_YinYue with the switch on.
        if (Singleton<SetDataMgr>.Instance.Is_sound == 1)
        {
            Trans[soundIconSpr].spriteName = "TY_YinYue01";

            Trans[soundBtn].sprite.spriteName = "TY_SwitchOff";
        }
        else
        {
            Trans[soundIconSpr].spriteName = "TY_YinYue";

            Trans[soundBtn].sprite.spriteName = "TY_SwitchOn";
        }
    }

    public void UpdateAudioIcon()
    {
        // This follows the same rule as the sound toggle. When Is_audio is 1, TY_YinXiao01 is
        // shown with the switch off; otherwise TY_YinXiao is shown with the switch on.
        if (Singleton<SetDataMgr>.Instance.Is_audio == 1)
        {
            Trans[audioIconSpr].spriteName = "TY_YinXiao01";

            Trans[audioBtn].sprite.spriteName = "TY_SwitchOff";
        }
        else
        {
            Trans[audioIconSpr].spriteName = "TY_YinXiao";

            Trans[audioBtn].sprite.spriteName = "TY_SwitchOn";
        }
    }


    /// <summary>
    /// Maps a code to a switch sprite by membership. For example, if show_ption holds 201 and 203,
    /// switches 1 and 3 show on and the other three show off.
    /// </summary>
    string ValueJudgment(int index)
    {
        if (Singleton<SetDataMgr>.Instance.systemSetInfo.show_ption.Contains(index))
        {
            return "TY_SwitchOn";
        }
        else
        {
            return "TY_SwitchOff";
        }
    }

    /// <summary>
    /// Repaints only the switch that matches the given code. A code outside 200 through 204 matches
    /// no case and changes nothing.
    /// </summary>
    public void UpdateMsgBtn(int index)
    {
        switch (index)
        {
            case 200:
                Trans[autoTranslateSlider].sprite.spriteName = ValueJudgment(index);
                break;
            case 201:
                Trans[autoTranslateSlider1].sprite.spriteName = ValueJudgment(index);
                break;
            case 202:
                Trans[autoTranslateSlider2].sprite.spriteName = ValueJudgment(index);
                break;
            case 203:
                Trans[autoTranslateSlider3].sprite.spriteName = ValueJudgment(index);
                break;
            case 204:
                Trans[autoTranslateSlider4].sprite.spriteName = ValueJudgment(index);
                break;
        }
    }

}
