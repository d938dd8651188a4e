/*
 * Edits the union declaration text and broadcasts it under the saveBtn key. Start disables the
 * input's collider, so the text can't be changed until the edit button re-enables it and focuses
 * the input. The save button starts greyed and afterwards follows whether the trimmed text is
 * empty.
 */
using UnityEngine;

public class UnionSetDeclarationPopup : UIPopup
{
    const string secondBgSprite = "secondBgSprite";                     //输入输入联盟宣言
    const string title = "secondBgSprite/titleLabel";                   //修改联盟宣言
    const string declarationInput = "secondBgSprite/declarationInput";  //宣言输入框
    public const string saveBtn = "secondBgSprite/saveButton";          //公告保存按钮
    const string saveButtonLabel = "secondBgSprite/saveButton/saveButtonLabel"; //公告保存label 
    const string edit = "secondBgSprite/EditButton";                    //编辑按钮
    const string editButtonLabel = "secondBgSprite/EditButton/editButtonLabel"; //编辑label 

    protected override void OnInit()
    {
        Trans.Init(new string[] { secondBgSprite,title, declarationInput, saveBtn, saveButtonLabel, edit, editButtonLabel });
        InitEvent();
        InputLimit();
        // Greyed again in Start through EnableEdit(false), so save stays unusable until edit is
        // pressed.
        UIUtil.SetBtnGray(Trans[saveBtn], true);
    }

    void Start()
    {
        Trans[title].text = UIUtil.XLAT("RevisionUnionDeclaration", true, false);
        Trans[saveButtonLabel].text = UIUtil.XLAT("Save", true, false);
        Trans[editButtonLabel].text = UIUtil.XLAT("Edit", true, false);
        EnableEdit(false);
    }

    /// <summary>
    /// The same flag both blocks clicks on the input and greys save, so editing and saving are
    /// switched together.
    /// </summary>
    void EnableEdit(bool able)
    {
        Trans[declarationInput].boxcollider.enabled = able;
        UIUtil.SetBtnGray(Trans[saveBtn], !able);
    }

    void InitEvent()
    {
        // Sends the raw input text, without the trimming used by SaveBtnChange.
        Trans[saveBtn].onClick = () => { Broadcast(saveBtn, Trans[declarationInput].input.value); };
        Trans[edit].onClick = () => 
        {
            EnableEdit(true);
            Trans[declarationInput].input.isSelected = true;
        };
    }

    public void SetView(string currevtDeclaration)
    {
        Trans[declarationInput].input.value = currevtDeclaration;
    }

    void InputLimit()
    {
        Trans[declarationInput].inputOnChange = SaveBtnChange;
    }

    void SaveBtnChange()
    {
        string str = Trans[declarationInput].input.value.Trim();
        // Whitespace-only text such as "   " counts as empty; both the button state and the grey
        // look are set, so save is blocked as well as shown blocked.
        if (str == string.Empty)
        {
            Trans[saveBtn].button.state = UIButtonColor.State.Disabled;
            UIUtil.SetBtnGray(Trans[saveBtn], true);
        }
        else
        {
            Trans[saveBtn].button.state = UIButtonColor.State.Normal;
            UIUtil.SetBtnGray(Trans[saveBtn], false);
        }
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    } 
}
