using System.Collections.Generic;
using SoltaTo.ObjectPool;
using SoltaTo.PB.Proto;
using UnityEngine;
using Xunit;

// The start, settings and help part. Its windows, mediators and proxies wait for AppFacade (which
// registers every part's mediators), so these tests reach the jobs through what is in the build.
public class FrameTests
{
    // UITransEvent drops a click that comes within half a second of the last one, which starts at
    // zero: a test run that starts sooner waits out that half second once.
    static FrameTests()
    {
        while (UnityEngine.Time.realtimeSinceStartup < 0.6f) System.Threading.Thread.Sleep(20);
    }

    [Fact]
    public void ServerTimeFollowsTheServerAndDrivesTimerProgress()
    {
        var time = new TimeDataMgr();
        time.SetServerTime(1000);
        Assert.Equal(1000, time.ServerTime);

        var info = new TimeInfo { StartTime = 970, TotalTime = 60 };
        time.GetProgress(ref info);
        Assert.False(info.IsTimeEnd);
        Assert.Equal(30, info.RemainTime);
        Assert.Equal(0.5f, info.TimeProgress, 3);

        // Within a second of the local clock the sync is kept; a larger gap resets it.
        time.SetServerTime(1000);
        Assert.Equal(1000, time.ServerTime);
        time.SetServerTime(2000);
        Assert.Equal(2000, time.ServerTime);
        time.GetProgress(ref info);
        Assert.True(info.IsTimeEnd);
    }

    [Fact]
    public void ContactsAreSelectedByOneBasedRowAndAllAtOnce()
    {
        var holder = new LoopDataHolder<ContactsVO>();
        Assert.Empty(holder.GetData());
        holder.SetData(new List<ContactsVO> { new ContactsVO { name = "a" }, new ContactsVO { name = "b" }, new ContactsVO { name = "c" } });

        holder.SetSelected(2, true);
        Assert.Equal(new[] { "b" }, holder.GetSelected().ConvertAll(vo => vo.name));
        Assert.Null(holder.GetDataByIndex(4));

        holder.SetSelected(true);
        Assert.Equal(3, holder.GetSelected().Count);
        holder.SetSelected(false);
        Assert.Empty(holder.GetSelected());

        holder.Clear();
        Assert.Null(holder.GetSelected());
    }

    [Fact]
    public void PooledClonesComeBackHiddenAndAreReusedUntilThePoolIsDestroyed()
    {
        EngineLoop.Reset();
        var template = new GameObject("ToastLabel");
        PoolMgr pool = SingletonMB<PoolMgr>.Instance;

        GameObject first = pool.InitPool(template, PoolType.UI);
        Assert.NotSame(template, first);
        Assert.True(first.activeSelf);

        pool.ReleasePool(first, PoolType.UI);
        Assert.False(first.activeSelf);
        Assert.Same(first, pool.InitPool(template, PoolType.UI));
        Assert.NotSame(first, pool.InitPool(template, PoolType.UI));

        pool.ReleasePool(first, PoolType.UI);
        pool.ReleasePool(template.GetInstanceID(), PoolType.UI);
        EngineLoop.RunFrame();
        Assert.True(first == null);
        Assert.NotSame(first, pool.InitPool(template, PoolType.UI));
    }

    [Fact]
    public void UIRootViewGivesTheRootAndCameraThatUIMgrReads()
    {
        EngineLoop.Reset();
        var root = Object.Instantiate(Resources.Load<GameObject>(UIFramePath.UIRoot));
        Assert.NotNull(root.GetComponent<UIRoot>());
        Assert.NotNull(root.transform.Find("Camera").GetComponent<Camera>());
    }

    // The login job: the login server's answer goes from ConnectProxy through AppFacade to
    // NetWorkMediator, which keeps the session, user and server list in UserDataMgr.
    [Fact]
    public void LoginResponseReachesUserDataThroughNetWorkMediator()
    {
        EngineLoop.Reset();
        var resp = new LoginResp { userid = 77, session = 4242, is_first = true, last_server = 1 };
        resp.servers.Add(new GameServer { ip = "127.0.0.1", port = 1 });
        Play.Deliver(resp);

        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        Assert.Equal(77, user.UserID);
        Assert.Equal(4242, user.SessionID);
        Assert.True(user.IsFirst);
        Assert.Equal("127.0.0.1", user.Servers[0].ip);
        Singleton<SoltaTo.Net.NetMgr>.Instance.Close(ConnectType.Game);   // the game-server connect it started
    }

    // The register job: the register answer is kept in UserDataMgr and the login window is asked for.
    [Fact]
    public void RegisterResponseKeepsSessionAndAsksForLoginWindow()
    {
        EngineLoop.Reset();
        var resp = new RegisterResp { userid = 88, session = 515 };
        resp.servers.Add(new GameServer { ip = "10.0.0.2", port = 9 });
        Play.Deliver(resp);

        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        Assert.Equal(88, user.UserID);
        Assert.Equal(515, user.SessionID);
        Assert.Equal("10.0.0.2", user.Servers[0].ip);
    }

    // The logo job: Main's ShowLogo opens the logo window, whose fade runs out and loads the tables.
    [Fact]
    public void ShowLogoOpensTheLogoWindow()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("ShowLogo");
        EngineLoop.RunFrame();
        Assert.Contains("Logo Panel", Play.Windows());
    }

    // The login job: the login window shows the current server and its register / server buttons
    // open their windows; a server picked in the list becomes the current one.
    [Fact]
    public void LoginWindowOpensRegisterAndServerList()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("ShowLoginWindow");
        EngineLoop.RunFrame();
        LoginWindow login = Play.Window<LoginWindow>();
        Assert.NotNull(login);
        Assert.Equal(ServerInfoMgr.Instance.CurrentServerName, login.transform.Find("ServerBtn/Name").GetComponent<UILabel>().text);

        Play.Click(login, "ServerBtn");
        ServerListWindow list = Play.Window<ServerListWindow>();
        Assert.NotNull(list);
        Transform grid = list.transform.Find("ScrollView/Grid");
        Assert.Equal(ServerInfoMgr.Instance.GetServerKeyList().Count + 1, grid.childCount);
        Play.Click(grid.GetChild(2).GetComponent<ServerListItem>(), "");
        Assert.Equal(ServerInfoMgr.Instance.GetServerKeyList()[1], ServerInfoMgr.Instance.CurrentServerName);
        Assert.Null(Play.Window<ServerListWindow>());

        Play.Click(login, "RegBtn");
        Assert.NotNull(Play.Window<RegisterWindow>());
    }

    [Fact]
    public void RoleCreateWindowOpens()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("SHOW_ROLE_CREATE_WND");
        EngineLoop.RunFrame();
        Assert.NotNull(Play.Window<RoleCreateWnd>());
    }

    // The settings job: each row of the system settings window opens its window, whose back
    // button brings the settings back.
    [Fact]
    public void SystemSettingsRowsOpenTheirWindowsAndBackReturns()
    {
        Settings();
        AppFacade.Instance.SendNotification("show_system_set_wnd");
        EngineLoop.RunFrame();
        var set = Play.Window<SystemSettingWindow>();
        Assert.Equal("Version : " + Application.version, Text(set, "bgTex/versionsMsgSpr/versionInformationLbl"));
        var rows = new[] { "accountBgBtn", "AccountSetting Panel", "languageBgBtn", "LanguageSet Panel",
            "informBgBtn", "MsgInformSet Panel", "optionsBgBtn", "OptionsSet Panel" };
        for (int i = 0; i < rows.Length; i += 2)
        {
            Play.Click(set, "bgTex/setBodySpr/" + rows[i]);
            Assert.Contains(rows[i + 1], Play.Windows());
            Play.Click(Shown(rows[i + 1]), "bgTex/Top/BackButton");
            Assert.DoesNotContain(rows[i + 1], Play.Windows());
            Assert.True(set.gameObject.activeSelf);
        }
    }

    // Account settings: a provider reads as tied only when the server marks it verified; binding
    // is not open yet and says so.
    [Fact]
    public void AccountSettingsShowBindingStateAndBindIsNotOpenYet()
    {
        Settings().facebook = (int)VerificationType.verify;
        AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_ACCOUNT_SET_WND);
        EngineLoop.RunFrame();
        var account = Play.Window<AccountSettingWindow>();
        Assert.Equal("Tied", Text(account, "bgTex/topWid/bindingStateSpr/facebookIcon/stateLbl"));
        Assert.Equal("NotTied", Text(account, "bgTex/topWid/bindingStateSpr/googleIcon/stateLbl1"));

        Play.Click(account, "bgTex/topWid/bindingAccountSpr/bindBtn");
        Assert.Contains("WishingNotOpen", Toasts());
    }

    // Bind and switch account windows: a bound provider's button warns before anything changes.
    [Fact]
    public void BindAccountWarnsOnABoundProviderAndSwitchAccountOpens()
    {
        Settings().facebook = 1;
        AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_BIND_ACCOUNT_WND);
        EngineLoop.RunFrame();
        Play.Click(Play.Window<BindAccountWindow>(), "bgTex/faceBookBtn");
        Assert.Contains("DangerousTips", Labels(Play.Window<MsgBoxBase>()));

        AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_SWITCH_ACCOUNT_WND);
        EngineLoop.RunFrame();
        Assert.Equal("[b]SwitchAccountNumberCaveat[-]", Text(Play.Window<SwitchAccountWindow>(), "bgTex/MsgLbl"));
    }

    // Language: one row per language in the table; the translation switch flips the setting.
    [Fact]
    public void LanguageWindowListsTheTableAndFlipsTranslation()
    {
        Settings();
        var rows = new SoltaTo.PB.Table.LanguageTypeData();
        rows.languageTypePB.Add(new SoltaTo.PB.Table.LanguageTypePB { ID = 1, Name = "Chinese", NationalFlag = "YuYan_China" });
        rows.languageTypePB.Add(new SoltaTo.PB.Table.LanguageTypePB { ID = 2, Name = "French", NationalFlag = "YuYan_France" });
        Play.UseTable<SoltaTo.PB.Table.LanguageTypeTable>().LoadTable(rows);
        try
        {
            AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_LANGUAGE_SET_WND);
            EngineLoop.RunFrame();
            var language = Play.Window<LanguageSetWindow>();
            Assert.Equal(new[] { "Chinese", "French" }, Labels(language.transform.Find("bgTex/languagesSpr/Scroll View/Grid")));
            Assert.Equal("YuYan_English", Sprite(language, "bgTex/languagesSpr/presentLanguageLbl/userLanguageSpr"));

            Play.Click(language, "bgTex/translateSpr/autoTranslateSlider");
            Assert.Equal(1, SetDataMgr.Instance.systemSetInfo.is_translation);
            Assert.Equal("TY_SwitchOn", Sprite(language, "bgTex/translateSpr/autoTranslateSlider"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.LanguageTypeTable>(); }
    }

    // Message notices: a switch turns its notice on in the settings sent to the server.
    [Fact]
    public void MessageNoticeSwitchAddsTheNotice()
    {
        Settings();
        AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_INFORM_SET_WND);
        EngineLoop.RunFrame();
        Transform first = Play.Window<MsgInformSetWindow>().transform.Find("bgTex/scrollViewBg/scrollView/Table/InformItem/Gird").GetChild(0);
        Assert.Equal("TrainingNotice", Text(first, "autoTranslateSlider/label"));
        Assert.Equal("TY_SwitchOff", Sprite(first, "autoTranslateSlider"));

        Play.Click(first, "autoTranslateSlider");
        Assert.Equal(new[] { 1000 }, SetDataMgr.Instance.systemSetInfo.msg_notification);
        Assert.Equal("TY_SwitchOn", Sprite(first, "autoTranslateSlider"));
    }

    // Options and music: the music switch mutes and restores the music at the server's volume;
    // an option switch adds the option.
    [Fact]
    public void OptionsMusicSwitchMutesAndRestoresAndOptionsToggle()
    {
        Settings().sound = 5000;
        AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_OPTIONS_SET_WND);
        EngineLoop.RunFrame();
        var options = Play.Window<OptionsSetWindow>();
        try
        {
            Play.Click(options, "bgTex/soundSetSpr/soundIconSpr/soundBtn");
            Assert.Equal(1, SetDataMgr.Instance.Is_sound);
            Assert.Equal(0f, SingletonMB<AudioManager>.Instance.MusicVolume);
            Assert.Equal("TY_SwitchOff", Sprite(options, "bgTex/soundSetSpr/soundIconSpr/soundBtn"));
            System.Threading.Thread.Sleep(600);   // UITransEvent takes one click per half second
            Play.Click(options, "bgTex/soundSetSpr/soundIconSpr/soundBtn");
            Assert.Equal(0.5f, SingletonMB<AudioManager>.Instance.MusicVolume);

            Play.Click(options, "bgTex/scrollView/Table/optionItemA/optionItemB/autoTranslateSlider");
            Assert.Contains((int)OptionsType.Smoke, SetDataMgr.Instance.systemSetInfo.show_ption);
        }
        finally { SetDataMgr.Instance.Is_sound = 0; }
    }

    // Privacy and service terms: the terms file is split into one label per "----" paragraph.
    [Fact]
    public void ServiceTermsShowOneLabelPerParagraph()
    {
        Settings();
        string file = System.IO.Path.Combine(Application.dataPath, "StreamingAssets/Data/TermsServiceEnglish.txt");
        System.IO.File.WriteAllText(file, "First----Second----Third");
        try
        {
            AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_PRIVACY_SERVICE_TERMS_WND, 0);
            EngineLoop.RunFrame();
            var terms = Play.Window<PrivacyServiceTermsWnd>();
            Assert.Equal("TitleService", Text(terms, "bgTex/setBodySpr/Scroll View/titleLbl"));
            Assert.Equal(new[] { "First", "Second", "Third" }, Labels(terms.transform.Find("bgTex/setBodySpr/Scroll View/Table")));
        }
        finally
        {
            System.IO.File.Delete(file);
            SetDataMgr.Instance.TermsServiceEnglish = null;
        }
    }

    // The settings the enter-game answer leaves in SetDataMgr; each test starts from a fresh copy.
    static SystemSetInfo Settings()
    {
        EngineLoop.Reset();
        Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Clear();
        var info = new SystemSetInfo { using_language = 100 };
        SetDataMgr.Instance.systemSetInfo = info;
        return info;
    }

    static string Text(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UILabel>().text;
    }

    static string Sprite(Component window, string path)
    {
        return window.transform.Find(path).GetComponent<UISprite>().spriteName;
    }

    // The non-empty label texts under an object, in order.
    static List<string> Labels(Component root)
    {
        var texts = new List<string>();
        foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
            if (!string.IsNullOrEmpty(label.text)) texts.Add(label.text);
        return texts;
    }

    static List<string> Toasts()
    {
        Toast toast = Play.Window<Toast>();
        return toast == null ? new List<string>() : Labels(toast);
    }

    static UIBase Shown(string name)
    {
        foreach (UIBase window in GameObject.Find("UI Root").GetComponentsInChildren<UIBase>())
            if (window.name == name) return window;
        return null;
    }
}
