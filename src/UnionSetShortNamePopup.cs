/*
 * Changes the union short name for a gold price, with the same flow as the full name. Typing
 * cleans the text the same way but enables OK only at exactly three characters, and an empty field
 * is restored to the stored short name on select. OK checks gold against the short-name price,
 * then confirms before broadcasting the text under okBtn.
 */
using UnityEngine;

public class UnionSetShortNamePopup : UIPopup
{
    const string bg = "bg";
    const string title = "bg/title";                        //修改联盟简称
    const string newShortName = "bg/newShortNameInput/newShortName";        //新名字：
    const string newShortNameInput = "bg/newShortNameInput";    //newShortNameInput
    const string goldSprite = "bg/okBtn/goldSprite";                //元宝total
    const string goldNumber = "bg/okBtn/goldSprite/goldNumber";     //元宝num
    public const string okBtn = "bg/okBtn";                          //修改
    const string okBtnLabel = "bg/okBtn/okBtnLabel";            //修改
    const string attentionLabel = "bg/attentionLabel";          //联盟名字中不可使用关键词为避免给您带来不必要的麻烦
    protected override void OnInit()
    {
        Trans.Init(new string[] {  title,newShortName,newShortNameInput,goldSprite, goldNumber,okBtn,attentionLabel });
        SetInput();
        InitEvent();
        // Greyed here and again in SetView, so OK is unusable until an edit yields three
        // characters.
        UIUtil.SetBtnGray(Trans[okBtn], true);
    }

    void InitEvent()
    {
         Trans[okBtn].onClick = () =>
         {
             // Uses the short-name price, which is separate from the full-name one.
             int change = BaseProxy<UnionProxy>.Instance.GetChangeShortNameGold();
             int current = BaseProxy<UnionProxy>.Instance.GetCurGold();
             if (current < change)
             {
                 Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("ShortageOfGold"));
                 return;
             }

             string content = string.Format(UIUtil.XLAT("Ensure coast {0} coin change your alliance short name?"), change);
             MsgBoxBase msb = Singleton<UIMgr>.Instance.MsgBox(content, MessageBoxType.MBBT_UNION_CHANGE_NAME, string.Empty, string.Empty);               //设置提示框

             msb.OnConfirm(() =>
             {
                 // The text is read at confirm time, not at click time.
                 Broadcast(okBtn, Trans[newShortNameInput].input.value);
             });

         };
    }


    void Start()
    {
        Trans[title].text = UIUtil.XLAT("ChangeUnionShortName", true, false);
        Trans[newShortName].text = UIUtil.XLAT("NewAbbreviation");
        Trans[okBtnLabel].text = UIUtil.XLAT("Modify", true, false);
        Trans[attentionLabel].text = UIUtil.XLAT("NotGuildAbbreviationRepetition");
    }

    public void SetView(string currentShortName)
    {
        //设置文本
        Trans[newShortNameInput].input.value = currentShortName;
        Trans[goldNumber].text = BaseProxy<UnionProxy>.Instance.GetChangeShortNameGold().ToString();
        UIUtil.SetBtnGray(Trans[okBtn], true); //设置按钮不可用
    }

    public override void OnPreClose()
    {
        this.Broadcast(PreClose);
    }

    void SetInput()
    {
        //侦听长度
        Trans[newShortNameInput].inputOnChange = OkBtnChange;

        //联盟名字输入框失去焦点
        UIEventListener.Get(Trans[newShortNameInput].gameObject).onSelect = OnInputOutFocus;
    }

    void OnInputOutFocus(GameObject go, bool state)
    {
        // state is ignored, so the restore runs on any select event while the field is empty.
        if (Trans[newShortNameInput].input.value == string.Empty)
        {
            //设置旧的数据
            Trans[newShortNameInput].input.value = Singleton<UnionDataMgr>.Instance.BasicData.info.short_name;
        }
    }

    void OkBtnChange()
    {
        //替换联盟名字非法字符
        string str = Trans[newShortNameInput].input.value.Replace(" ", string.Empty).Replace("[", "【").Replace("]", "】").Replace("\n",string.Empty).Trim();
        Trans[newShortNameInput].input.value = str; 


        // Example: "ab c" cleans to "abc" (length 3) and enables OK; "abcd" stays greyed, because
        // the text itself is not cut.
        if (Trans[newShortNameInput].input.value.Length == 3)
        {
            UIUtil.SetBtnGray(Trans[okBtn], false); //设置按钮可用
        }
        else
        {
            UIUtil.SetBtnGray(Trans[okBtn], true); //设置按钮不可用
        }
    }
}
