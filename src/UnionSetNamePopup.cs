/*
 * Changes the union name for a gold price. Typing runs OkBtnChange, which strips spaces and line
 * breaks, swaps square brackets for full-width ones, and enables OK only above two characters. If
 * the field is empty when its select event fires, the stored union name is restored. OK checks the
 * player's gold against the rename price, then asks for confirmation, and broadcasts the input
 * text under okBtn only on confirm.
 */
using UnityEngine;

public class UnionSetNamePopup : UIPopup
{
    const string bg = "bg";
    const string title = "bg/title";                    //修改公会名字
    const string newName = "bg/newName";                //新名字：
    const string newNameInput = "bg/newNameInput";      //newNameInput
    const string goldSprite = "bg/goldSprite";
    const string goldNumber = "bg/goldNumber";          //goldNumber
    public const string okBtn = "bg/okBtn";                  //修改
    const string okBtnLabel = "bg/okBtn/okBtnLabel";    //修改
    const string attentionLabel = "bg/attentionLabel";  //联盟名字中不可使用关键词为避免给您带来不必要的麻烦
    protected override void OnInit()
    {
        Trans.Init(new string[] {title,newName,newNameInput,goldSprite,goldNumber,okBtn,okBtnLabel,attentionLabel});
        SetInput();
        InitEvent();
    }

    void InitEvent()
    {
        Trans[okBtn].onClick = () =>
         {
             // Price and gold are read at click time; a shortage shows a toast and no dialog.
             int change = BaseProxy<UnionProxy>.Instance.GetChangeNameGold();
             int current = BaseProxy<UnionProxy>.Instance.GetCurGold();
             if (current < change)
             {
                 Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ShortageOfGold"));
                 return;
             }

             string content = string.Format(UIUtil.XLAT("Ensure coast {0} coin change your alliance name?"), change);
             MsgBoxBase msb = Singleton<UIMgr>.Instance.MsgBox(content, MessageBoxType.MBBT_UNION_CHANGE_NAME, string.Empty, string.Empty);               //设置提示框
             msb.OnConfirm(() =>
             {
                 // Reads the input when confirmed, so the name sent is the text at that moment.
                 Broadcast(okBtn, Trans[newNameInput].input.value);
             });
         };
    }

    void Start()
    {
        Trans[title].text = UIUtil.XLAT("ModifyUnionName", true, false);
        Trans[newName].text = UIUtil.XLAT("NewName");
        Trans[okBtnLabel].label.text = UIUtil.XLAT("Modify", true, false);
        Trans[attentionLabel].text = UIUtil.XLAT("NotGuildNameRepetition");
    }

    public void SetView(string currentName)
    {
        //设置文本
        Trans[newNameInput].input.value = currentName;
        Trans[goldNumber].text = BaseProxy<UnionProxy>.Instance.GetChangeNameGold().ToString();
        // OK starts greyed after loading the current name, until an edit passes OkBtnChange.
        UIUtil.SetBtnGray(Trans[okBtn], true); //设置按钮不可用
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    void SetInput()
    {
        //侦听长度
        Trans[newNameInput].inputOnChange = OkBtnChange;

        //联盟名字输入框失去焦点
        UIEventListener.Get(Trans[newNameInput].gameObject).onSelect = OnInputOutFocus;
    }

    /// <summary>
    /// state is not checked, so the empty-field restore runs on both gaining and losing selection.
    /// </summary>
    void OnInputOutFocus(GameObject go, bool state)
    {
        if(Trans[newNameInput].input.value == string.Empty)
        {
            //设置旧的数据
            Trans[newNameInput].input.value = Singleton<UnionDataMgr>.Instance.BasicData.info.name;
        }
    }

    void OkBtnChange()
    {
        //替换联盟名字非法字符
        string str = Trans[newNameInput].input.value.Replace(" ", string.Empty).Replace("[", "【").Replace("]", "】").Replace("\n", string.Empty).Trim();
        Trans[newNameInput].input.value = str;

        // Needs at least three characters: "ab" leaves OK disabled, "abc" enables it.
        if (Trans[newNameInput].input.value.Length <= 2)
        {
            Trans[okBtn].button.state = UIButtonColor.State.Disabled;
            UIUtil.SetBtnGray(Trans[okBtn], true); //设置按钮不可用
        }
        else
        {
            Trans[okBtn].button.state = UIButtonColor.State.Normal;
            UIUtil.SetBtnGray(Trans[okBtn], false); //设置按钮可用
        }
    }
}
