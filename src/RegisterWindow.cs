/// <summary>
/// Registration form. OnInit binds the listed child nodes and the two buttons, and InitView fills
/// every label from localization and clears the three Name texts. The buttons turn into broadcasts
/// that RegisterMediator listens for. On submit, the password and confirm inputs must match
/// exactly; only then is an AccountVO built from the user and password inputs and broadcast as Reg.
/// Otherwise an Inconformity message box is shown and nothing is sent. Length rules are left to the
/// mediator. OnPreClose rebroadcasts PreClose so the mediator can detach its listeners and drop its
/// reference.
/// </summary>
public class RegisterWindow : UIBase
{
    public const string Reg = "Reg";
    public const string Return = "Return";

    private const string TitleLabel = "Title/TitleLabel";

    private const string User = "User";
    private const string Password = "Password";
    private const string Confirm = "Confirm";
    private const string UserName = "User/Name";
    private const string PasswordName = "Password/Name";
    private const string ConfirmName = "Confirm/Name";
    private const string UserLabel = "User/Label";
    private const string PasswordLabel = "Password/Label";
    private const string ConfirmLabel = "Confirm/Label";

    private const string ReturnBtn = "ReturnBtn";
    private const string ReturnLabel = "ReturnBtn/Label";

    private const string RegBtn = "RegBtn";
    private const string RegLabel = "RegBtn/Label";

    protected override void OnInit()
    {
        Trans.Init(new string[] { TitleLabel, User, Password, Confirm,
            UserName, PasswordName, ConfirmName, UserLabel, PasswordLabel, ConfirmLabel,
            ReturnBtn, ReturnLabel, RegBtn, RegLabel});
        Trans[ReturnBtn].onClick = OnReturnClick;
        Trans[RegBtn].onClick = OnRegisterClick;
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitView()
    {
        Trans[TitleLabel].text = UIUtil.XLAT("Register");
        Trans[UserLabel].text = LocalizationMgr.GetLanguage("Account");
        Trans[PasswordLabel].text = LocalizationMgr.GetLanguage(Password);
        Trans[ConfirmLabel].text = LocalizationMgr.GetLanguage("Confirmpassword");

        Trans[UserName].text = string.Empty;
        Trans[PasswordName].text = string.Empty;
        Trans[ConfirmName].text = string.Empty;

        Trans[ReturnLabel].text = LocalizationMgr.GetLanguage("FanHui");
        Trans[RegLabel].text = LocalizationMgr.GetLanguage("Register");
    }

    public void OnReturnClick()
    {
        Broadcast(Return);
    }

    public void OnRegisterClick()
    {
        if (Trans[Password].input.value.Equals(Trans[Confirm].input.value))
        {
            AccountVO vo = new AccountVO();
            vo.UserName = Trans[User].input.value;
            vo.PassWord = Trans[Password].input.value;
            this.Broadcast<AccountVO>(Reg,vo);
        }
        else
        {
            Singleton<UIMgr>.Instance.MsgBox(UIUtil.XLAT("Inconformity"), MsgBoxType.MBBT_OK);
        }
    }
}
