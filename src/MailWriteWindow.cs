/// <summary>
/// Collects a recipient and a message text for a new mail and hands them out through broadcasts.
/// The send button broadcasts both strings, and the contact button broadcasts only its own key. The
/// send button stays greyed until both the recipient field and the content field are non-empty.
/// Each field's change handler updates its own flag and then recomputes the grey state. SetNames
/// can prefill the recipient and lock that field.
/// </summary>
public class MailWriteWindow : UIFullScreen
{
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    public const string recverLabel = "recverLabel";
    public const string contentLabel = "contentLabel";
    public const string contactBtn = "contactBtn";
    public const string nameInput = "nameInput";
    public const string nameInputLabel = "nameInputLabel";
    public const string contentInput = "contentInput";
    public const string sendBtn = "CtrlNode/sendBtn";

    /// <summary>
    /// grayCondition_1 is true while the recipient field has text, and grayCondition_2 while the
    /// content field has text.
    /// </summary>
    bool grayCondition_1 = false;
    bool grayCondition_2 = false;

    #region 

    public MailWriteWindow() : base() { }

    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, recverLabel
            , contentLabel, contactBtn, nameInput, nameInputLabel
            , contentInput, sendBtn
            );

        InitEvent();

        Trans[nameInputLabel].text = string.Empty;
        Trans[contentInput].text = string.Empty;
        // The button starts greyed because both flags start false and both fields were just
        // cleared above.
        UIUtil.SetBtnGray(Trans[sendBtn], true, false);
    }
    #endregion

    void Start()
    {
        UITransContainer mmap = Trans;
        mmap[recverLabel].text = UIUtil.XLAT("Receiver",false,false) + ":";
        mmap[contentLabel].text = UIUtil.XLAT("Content",false,false) + ":";
        mmap[sendBtn].text = UIUtil.XLAT("Send", true, true);
        SetTitleName(titleSpr, "XieMail");
    }

    private void InitEvent()
    {
        //--------- set callback -------
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;

        Trans[contactBtn].onClick = delegate ()
        {
            Broadcast(contactBtn);
        };

        Trans[sendBtn].onClick = OnSendBtnClick;

        // The input caps message content at 300 characters.
        Trans[contentInput].input.characterLimit = 300;

        Trans[nameInput].inputOnChange = OnNameInputChange;
        Trans[contentInput].inputOnChange = OnContentInputChange;
    }

    private void OnContentInputChange()
    {
        grayCondition_2 = !string.IsNullOrEmpty(Trans[contentInput].input.value);
        UIUtil.SetBtnGray(Trans[sendBtn], !(grayCondition_1 && grayCondition_2), false);
    }

    private void OnNameInputChange()
    {
        grayCondition_1 = !string.IsNullOrEmpty(Trans[nameInput].input.value);
        UIUtil.SetBtnGray(Trans[sendBtn], !(grayCondition_1 && grayCondition_2), false);
    }

    //--------- virtual methods -----------

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void OnSendBtnClick()
    {
        string recver = Trans[nameInput].input.value;
        string content = Trans[contentInput].input.value;
        // Listeners receive the recipient first and the content second, under the sendBtn key.
        Broadcast<string, string>(sendBtn, recver, content);
    }

    #region produce 

    public void SetNames(string names)
    {
        if (string.IsNullOrEmpty(names)) return;

        Trans[nameInput].input.value = names;
        // Turning off the collider stops clicks from reaching the recipient field, so the
        // prefilled names stay as set. Null or empty names leave the field untouched.
        Trans[nameInput].boxcollider.enabled = false;
    }
    #endregion
}
