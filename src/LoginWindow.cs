/*
 * Login panel that shows localized labels, the remembered account and the chosen server, and
 * broadcasts Login, Reg and ShowServerList events for a mediator to handle. The remember choice
 * and the server name are kept in PlayerPrefs under isRemember and ServerName. The stored account
 * is read from UserConfig when the panel initialises. Login broadcasts are suppressed while the
 * mediator holds the click lock through SetClick.
 */
using UnityEngine;

public class LoginWindow : UIBase
{

    /// <summary>
    /// Event keys broadcast by this window; Login is also the localization key for the title and
    /// the login button text.
    /// </summary>
    public const string Login = "Login";

    public const string Reg = "Reg";

    public const string ShowServerList = "ShowServerList";

    const string TitleLabel = "Title/TitleLabel";

    const string User = "User";

    const string Password = "Password";

    const string UserName = "User/Name";

    const string PasswordName = "Password/Name";

    const string UserLabel = "User/Label";

    const string PasswordLabel = "Password/Label";

    const string Remember = "Remember";

    const string RememberLabel = "Remember/Label";

    const string ServerBtn = "ServerBtn";

    const string ServerName = "ServerBtn/Name";

    const string LoginBtn = "LoginBtn";

    const string LoginLabel = "LoginBtn/Label";

    const string RegBtn = "RegBtn";

    const string RegLabel = "RegBtn/Label";

    /// <summary>
    /// Set by the mediator while a connection attempt is pending; OnLoginClick does nothing while
    /// it is true.
    /// </summary>
    private bool _isClick = false;

    private UserConfig.AccountData data = new UserConfig.AccountData();

    protected override void OnInit()
    {
        Trans.Init(TitleLabel, User, Password, UserName, PasswordName, UserLabel, PasswordLabel, Remember, RememberLabel, ServerBtn, ServerName, LoginBtn, LoginLabel, RegBtn, RegLabel);
        Trans[Remember].toggleOnChange = OnChangeToggle;
        Trans[ServerBtn].onClick = OnServerClick;
        Trans[LoginBtn].onClick = OnLoginClick;
        Trans[RegBtn].onClick = OnRegisterClick;
        InitData();

        // The server picker button is hidden on Android and iOS and shown on every other platform.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Trans[ServerBtn].activeSelf = false;
        }
        else
        {
            Trans[ServerBtn].activeSelf = true;
        }
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }

    void InitData()
    {
        Trans[TitleLabel].text = UIUtil.XLAT(Login);
        data = UserConfig.Instance.LoadAccount();
        OnChangeLanguageDate();
        if (!PlayerPrefs.HasKey("ServerName"))
        {
            OnChangeServer();
        }
        else
        {
            string name = PlayerPrefs.GetString("ServerName");
            OnChangeServer(name);
        }
        // On a first run there is no isRemember key, so it defaults to 1 and the stored account is
        // filled in.
        if (!PlayerPrefs.HasKey("isRemember"))
        {
            PlayerPrefs.SetInt("isRemember", 1);

        }
        // With remembering off, the inputs are cleared even though the account is still loaded
        // into data.
        if (PlayerPrefs.GetInt("isRemember") == 1)
        {
            Trans[User].input.value = data.userName;
            Trans[Password].input.value = data.passWord;
            Trans[Remember].toggle.value = true;
        }
        else
        {
            Trans[User].input.value = string.Empty;
            Trans[Password].input.value = string.Empty;
            Trans[Remember].toggle.value = false;
        }
    }

    void InitUserDate()
    {
        if (PlayerPrefs.HasKey("isRemember"))
        {
            if (PlayerPrefs.GetInt("isRemember") == 0)
            {
                Trans[Remember].toggle.value = true;
                if (PlayerPrefs.HasKey("UserName"))
                {
                    Trans[User].input.value = PlayerPrefs.GetString("UserName");
                }
                if (PlayerPrefs.HasKey(Password))
                {
                    Trans[Password].input.value = PlayerPrefs.GetString(Password);
                }
            }
            else
            {
                Trans[Remember].toggle.value = false;
            }
        }
        else
        {
            PlayerPrefs.SetInt("isRemember", 1);
        }
    }

    public void OnChangeToggle()
    {
        if (Trans[Remember].toggle.value)
        {
            PlayerPrefs.SetInt("isRemember", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isRemember", 0);
        }
    }

    public void OnChangeLanguageDate()
    {
        Trans[UserLabel].text = LocalizationMgr.GetLanguage("Account");
        // Password serves as both the node path and the localization key for the password label.
        Trans[PasswordLabel].text = LocalizationMgr.GetLanguage(Password);
        // Placeholder prompts are set only when no account name was loaded.
        if (data.userName == null)
        {
            Trans[UserName].text = LocalizationMgr.GetLanguage("AccountInput");
            Trans[PasswordName].text = LocalizationMgr.GetLanguage("PasswordInput");
        }
        Trans[RememberLabel].text = LocalizationMgr.GetLanguage("Loginwarn");
        Trans[LoginLabel].text = LocalizationMgr.GetLanguage(Login);
        Trans[RegLabel].text = LocalizationMgr.GetLanguage("Register");
    }

    void OnServerClick()
    {
        Broadcast(ShowServerList);
    }

    /// <summary>
    /// An empty argument keeps the current server and only refreshes the label; a non-empty name is
    /// first stored as the current server. The name is saved to PlayerPrefs and shown only if
    /// server info resolves, so when it does not resolve, the label and the saved name stay
    /// unchanged.
    /// </summary>
    public void OnChangeServer(string serverName = "")
    {
        if (serverName == string.Empty)
        {
            serverName = ServerInfoMgr.Instance.CurrentServerName;
        }
        else
        {
            ServerInfoMgr.Instance.CurrentServerName = serverName;
        }

        var info = ServerInfoMgr.Instance.GetCurrentServerInfo();
        if (info != null)
        {
            PlayerPrefs.SetString("ServerName", serverName);
            Trans[ServerName].text = serverName;
        }
    }

    public void OnLoginClick()
    {
        if (!_isClick)
        {
            AccountVO vo = new AccountVO();
            vo.UserName = Trans[User].input.value;
            vo.PassWord = Trans[Password].input.value;
            // The mediator reads these raw input values and checks them for emptiness.
            this.Broadcast<AccountVO>(Login, vo);
        }
    }

    public void OnRegisterClick()
    {
        Broadcast(Reg);
    }

    public void SetClick(bool isClick)
    {
        _isClick = isClick;
    }
}
