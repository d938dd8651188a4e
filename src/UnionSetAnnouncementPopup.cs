/*
 * Popup for editing the alliance announcement. It opens read-only, showing the current text from
 * UnionDataMgr or a localized placeholder, with the input's collider off and the save button gray.
 * Edit enables and focuses the input. Every text change reruns SaveBtnChange, which enables Save
 * only for non-blank text, and Save broadcasts the input's value.
 */
using System;
using Proto = SoltaTo.PB.Proto;
using Table = SoltaTo.PB.Table;
using UnityEngine;

public class UnionSetAnnouncementPopup : UIPopup
{
    private const string secondBgSprite = "secondBgSprite";
    private const string title = "secondBgSprite/titleLabel";
    private const string announcementInput = "secondBgSprite/announcementInput";
    public const string save = "secondBgSprite/saveButton";
    private const string saveButtonLabel = "secondBgSprite/saveButton/saveButtonLabel";
    private const string attentionLabel = "secondBgSprite/attentionLabel";
    private const string edit = "secondBgSprite/EditButton";
    private const string editButtonLabel = "secondBgSprite/EditButton/editButtonLabel";

    protected override void OnInit()
    {
        Trans.Init(new[] { 
            secondBgSprite,title,announcementInput,
            save,saveButtonLabel,
            attentionLabel,
            edit,editButtonLabel
        });


        InitEvent();
        // Save starts disabled; within this popup only SaveBtnChange sets it back to Normal.
        Trans[save].button.state = UIButtonColor.State.Disabled;
        SetInput();
    }


    private void Start()
    {
        string currentAnnouncment = string.Empty;
        // Either BasicData or its info may be null, and the announcement then counts as empty.
        if (Singleton<UnionDataMgr>.Instance.BasicData != null && Singleton<UnionDataMgr>.Instance.BasicData.info != null)
        {
            currentAnnouncment = Singleton<UnionDataMgr>.Instance.BasicData.info.announce;
        }

        Trans[title].text = UIUtil.XLAT("AmendmentUnionNotice", true, false);
        Trans[saveButtonLabel].text = UIUtil.XLAT("Save", true, false);
        // An empty announcement puts the localized NoAnnouncement text into the input as its
        // value, so it is what Save sends unless it is edited. An announcement of only spaces is
        // not empty here and is shown as is.
        Trans[announcementInput].input.value = currentAnnouncment == string.Empty ? UIUtil.XLAT("NoAnnouncement") : currentAnnouncment;
        Trans[attentionLabel].label.text = UIUtil.XLAT("UnionAnnouncementNum");
        Trans[editButtonLabel].text = UIUtil.XLAT("Edit", true, false);
        EnableEdit(false);
    }


    private void InitEvent()
    {
        Trans[save].onClick = () =>
        {
            // Sends the value as typed; trimming is only used to decide whether Save is enabled.
            Broadcast(save, Trans[announcementInput].input.value);
        };
        Trans[edit].onClick = () =>
        {
            EnableEdit(true);
            Trans[announcementInput].input.isSelected = true;
        };
    }

    /// <summary>
    /// Disabling the collider stops taps from focusing the input, and the save button is grayed
    /// whenever able is false.
    /// </summary>
    private void EnableEdit(bool able)
    {
        Trans[announcementInput].boxcollider.enabled = able;
        UIUtil.SetBtnGray(Trans[save], !able);
    }



    public void SetView(string currentAnnouncement)
    {
        UIUtil.SetBtnGray(Trans[save], true);
    }


    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    //--------------------------------------------------------------------------
    //                                按钮状态设置
    //--------------------------------------------------------------------------
    /// <summary>
    /// 设置文本框自动关闭按钮
    /// </summary>
    private  void SetInput()
    {  
        Trans[announcementInput].inputOnChange = SaveBtnChange;
    }

    /// <summary>
    /// 关系按钮变化
    /// </summary>
    private void SaveBtnChange()
    {
        // Whitespace-only text counts as empty: "  " disables and grays Save, while " a " enables
        // it. The button state and its gray look are always set together.
        string trimString = Trans[announcementInput].input.value.Trim();
        if (trimString== string.Empty)
        {
            Trans[save].button.state = UIButtonColor.State.Disabled;
            UIUtil.SetBtnGray(Trans[save], true);
        }
        else
        {
            Trans[save].button.state = UIButtonColor.State.Normal;
            UIUtil.SetBtnGray(Trans[save], false);
        }
    }
}
