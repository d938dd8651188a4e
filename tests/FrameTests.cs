using System.Collections.Generic;
using SoltaTo.ObjectPool;
using SoltaTo.PB.Proto;
using UnityEngine;
using Xunit;

// The start, settings and help part: each job reached as the program reaches it (a notification,
// a server message handed to the proxies, a click), then what its window shows.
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
        Play.NoReconnect();
        var resp = new LoginResp { userid = 77, session = 4242, is_first = true, last_server = 1 };
        resp.servers.Add(new GameServer { ip = "127.0.0.1", port = 1 });
        Play.Deliver(resp);

        UserDataMgr user = Singleton<UserDataMgr>.Instance;
        Assert.Equal(77, user.UserID);
        Assert.Equal(4242, user.SessionID);
        Assert.True(user.IsFirst);
        Assert.Equal("127.0.0.1", user.Servers[0].ip);
        // Nothing listens on the game server's port: the player is told and the sockets close.
        Play.Until(() => Play.Window<MsgBoxBase>() != null);
        Assert.Contains("LoginTimeout", Labels(Play.Window<MsgBoxBase>()));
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
        Assert.NotNull(Play.Window<LoginWindow>());
    }

    // The start and the logo job: Main, as the engine starts it, opens the logo window, which fades
    // in and after two seconds fades out.
    [Fact]
    public void MainStartsTheLogoWhichFadesInAndOut()
    {
        EngineLoop.Reset();
        var go = new GameObject("Main");
        go.SetActive(false);
        go.AddComponent<Main>().assetModel = AssetsModel.Embeded;
        go.SetActive(true);
        EngineLoop.RunFrame();
        var fade = Play.Window<LogoWindow>().transform.Find("LogoTexture").GetComponent<TweenAlpha>();
        Assert.Equal(1f, fade.to);
        for (int i = 0; i < 70; i++) EngineLoop.RunFrame();
        Assert.Equal(0f, fade.to);      // two seconds on, the logo fades back out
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

        string first = ServerInfoMgr.Instance.GetServerKeyList()[0];
        try
        {
            Play.Click(login, "ServerBtn");
            Transform grid = Play.Window<ServerListWindow>().transform.Find("ScrollView/Grid");
            Assert.Equal(ServerInfoMgr.Instance.GetServerKeyList().Count + 1, grid.childCount);
            Play.Click(grid.GetChild(2).GetComponent<ServerListItem>(), "");
            Assert.Equal(ServerInfoMgr.Instance.GetServerKeyList()[1], ServerInfoMgr.Instance.CurrentServerName);
            Assert.Equal(ServerInfoMgr.Instance.CurrentServerName, login.transform.Find("ServerBtn/Name").GetComponent<UILabel>().text);
            Assert.Null(Play.Window<ServerListWindow>());

            Play.Click(login, "RegBtn");
            Assert.NotNull(Play.Window<RegisterWindow>());
        }
        finally
        {
            // The pick is kept in PlayerPrefs; later logins go to the first server again.
            ServerInfoMgr.Instance.CurrentServerName = first;
            PlayerPrefs.SetString("ServerName", first);
        }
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
            UIBase shown = Shown(rows[i + 1]);
            Assert.False(set.gameObject.activeSelf);                      // a full window hides the one below
            Assert.Equal(set.GetComponent<UIPanel>().depth + 2, shown.GetComponent<UIPanel>().depth);   // the next depth up
            Play.Click(shown, "bgTex/Top/BackButton");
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
        Assert.Equal("DangerousTips", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        Assert.Equal("Caveat", Text(Play.Window<MsgBoxBase>(), "LabelTitle"));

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

            // The row of the language in use (Chinese is 1) is marked and takes no click.
            LocalizationMgr.Type = LanguageType.Chinese;
            Singleton<GlobalEventMgr>.Instance.Broadcast(SetNotifyPublic.UPDATE_LANGUAGE_ITEM);
            Transform grid = language.transform.Find("bgTex/languagesSpr/Scroll View/Grid");
            Assert.False(grid.GetChild(0).GetComponent<BoxCollider>().enabled);
            Assert.True(grid.GetChild(0).Find("languageSpr").gameObject.activeSelf);
            Assert.True(grid.GetChild(1).GetComponent<BoxCollider>().enabled);
            Play.Click(grid.GetChild(1), "");
            Assert.Equal("SwitchLanguageCaveat", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        }
        finally
        {
            LocalizationMgr.Type = LanguageType.English;
            Play.DropTable<SoltaTo.PB.Table.LanguageTypeTable>();
        }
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

    // The music switch is kept per player when the options window closes, and the next entry to
    // the game (SetDataMgr.Init with the server's settings) mutes the music again and takes the
    // server's language.
    [Fact]
    public void MusicSwitchIsKeptPerPlayerAndTheNextEntryRestoresIt()
    {
        Settings();
        string key = Singleton<UserDataMgr>.Instance.UserID + "_sound";
        float volume = SingletonMB<AudioManager>.Instance.MusicVolume;
        try
        {
            AppFacade.Instance.SendNotification(SetNotifyPublic.SHOW_OPTIONS_SET_WND);
            EngineLoop.RunFrame();
            var options = Play.Window<OptionsSetWindow>();
            Play.Click(options, "bgTex/soundSetSpr/soundIconSpr/soundBtn");
            Play.Click(options, "bgTex/Top/BackButton");
            Assert.Equal(1, PlayerPrefs.GetInt(key));

            SetDataMgr.Instance.Is_sound = 0;
            SingletonMB<AudioManager>.Instance.MusicVolume = 1f;
            SetDataMgr.Instance.Init(new SystemSetInfo { using_language = (int)LanguageType.Chinese });
            Assert.Equal(1, SetDataMgr.Instance.Is_sound);
            Assert.Equal(0f, SingletonMB<AudioManager>.Instance.MusicVolume);
            Assert.Equal(LanguageType.Chinese, LocalizationMgr.Type);
        }
        finally
        {
            PlayerPrefs.SetInt(key, 0);
            SetDataMgr.Instance.Is_sound = 0;
            SingletonMB<AudioManager>.Instance.MusicVolume = volume;
            LocalizationMgr.Type = LanguageType.English;
        }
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

    // The resource check: in asset bundle mode the logo's fade ends in the hot-fix window, whose
    // list address can't be fetched here, so it says so.
    [Fact]
    public void AssetBundleModeChecksResourcesAfterTheLogo()
    {
        EngineLoop.Reset();
        AssetsModel model = AssetsModelMgr.assetModel;
        AssetsModelMgr.SetAssetBundleModel();
        try
        {
            AppFacade.Instance.SendNotification("ShowLogo");
            for (int i = 0; i < 100 && Play.Window<MsgBoxBase>() == null; i++) EngineLoop.RunFrame();
            Assert.Contains("ResHotFix Panel", Play.Windows());
            Assert.Contains(Labels(Play.Window<MsgBoxBase>()), text => text.Contains("www download error"));
            Assert.True(AssetsModelMgr.IsAssetBundleModel);
        }
        finally { AssetsModelMgr.assetModel = model; }
    }

    // Asset bundle mode, with the manifest and the bundle folder set as the start sets them: a
    // second load from the bundle that the first load left loaded still comes back with its asset.
    [Fact]
    public void AssetBundleModeLoadsFromABundleThatIsAlreadyLoaded()
    {
        EngineLoop.Reset();
        AssetsModel model = AssetsModelMgr.assetModel;
        AssetBundleManifest manifest = AssetBundleManager.AssetBundleManifestObject;
        string url = AssetBundleManager.BaseDownloadingURL;
        string file = System.IO.Path.Combine(BaseLoader.GetDevicePath(), "assets/resources/prefabs/ui/common/blockitem.prefab");
        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
        System.IO.File.WriteAllText(file, "Prefabs/UI/Common/BlockItem\n");
        AssetsModelMgr.SetAssetBundleModel();
        AssetBundleManager.AssetBundleManifestObject = new AssetBundleManifest();
        AssetBundleManager.BaseDownloadingURL = BaseLoader.GetDevicePath();
        try
        {
            var loaded = new List<GameObject>();
            for (int load = 1; load <= 2; load++)
            {
                LoadAssets.LoadAsync<GameObject>("Prefabs/UI/Common/BlockItem", loaded.Add);
                for (int i = 0; i < 100 && loaded.Count < load; i++) EngineLoop.RunFrame();
            }
            Assert.Equal(2, loaded.Count);
            Assert.Equal("BlockItem", loaded[1].name);
        }
        finally
        {
            AssetsModelMgr.assetModel = model;
            AssetBundleManager.AssetBundleManifestObject = manifest;
            AssetBundleManager.BaseDownloadingURL = url;
            System.IO.File.Delete(file);
        }
    }

    // The network window: reconnect attempts and waiting show in it; cancelling goes back to the
    // login scene and window.
    [Fact]
    public void NetworkWindowShowsReconnectAndCancelGoesBackToLogin()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("SHOW_RECONNECT", 2);
        EngineLoop.RunFrame();
        var net = Play.Window<NetWorkWindow>();
        Assert.Equal("Reconnection(2/3)...", Text(net, "Reconnect/Content"));
        AppFacade.Instance.SendNotification("SHOW_WAITING");
        Assert.True(net.transform.Find("Waiting").gameObject.activeSelf);
        AppFacade.Instance.SendNotification("HIDE_WAITING");
        Assert.False(net.transform.Find("Waiting").gameObject.activeSelf);

        Play.Click(net, "Reconnect/CancelBtn");
        Assert.Null(Play.Window<NetWorkWindow>());
        for (int i = 0; i < 150 && Play.Window<LoginWindow>() == null; i++) EngineLoop.RunFrame();
        Assert.NotNull(Play.Window<LoginWindow>());
        Assert.Equal(SceneType.Login, Singleton<SceneMgr>.Instance.CurrSceneType);
    }

    // Help: a window the help table names gets a help button, which opens that window's help text.
    [Fact]
    public void HelpButtonOfAListedWindowOpensItsHelp()
    {
        Settings();
        var rows = new SoltaTo.PB.Table.HelpData();
        rows.helpPB.Add(new SoltaTo.PB.Table.HelpPB { ID = 1, InterfaceName = "SystemSetting Panel", NoteKey = "SettingHelp" });
        Play.UseTable<SoltaTo.PB.Table.HelpTable>().LoadTable(rows);
        try
        {
            AppFacade.Instance.SendNotification("show_system_set_wnd");
            EngineLoop.RunFrame();
            Play.Click(Play.Window<SystemSettingWindow>(), "HelpBtn(Clone)");
            Assert.Equal("SettingHelp", Text(Shown("Help Panel"), "ScrollView/helpLabel"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.HelpTable>(); }
    }

    // More info: the builder's title and description, one table row per item, the current level green.
    [Fact]
    public void MoreInfoShowsTheBuilderRows()
    {
        EngineLoop.Reset();
        bool closed = false;
        var builder = new MoreInfoBuilder { StrTitle = "Farm", StrDesc = "Grows food", CloseCallbackFunc = () => closed = true };
        foreach (var cells in new[] { new[] { "Level", "Food" }, new[] { "1", "100" }, new[] { "2", "180" } })
        {
            var item = new MoreInfoItem { BSelected = cells[0] == "2" };
            foreach (string cell in cells) item.Add(cell);
            builder.Add(item);
        }
        AppFacade.Instance.SendNotification("showCommonMoreInfoWin", builder);
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
        var info = Play.Window<MoreInfoWindow>();
        Assert.Equal("Farm", Text(info, "top/nameLbl"));
        Assert.Equal("Grows food", Text(info, "bgSpr/descLbl"));
        Transform table = info.transform.Find("scrollview/table");
        Assert.Equal(3, table.childCount);
        Assert.Equal(new[] { "2", "180" }, Labels(table.GetChild(2)));
        Assert.Equal(ConstColor.LightGreen, table.GetChild(2).Find("container/LabelLv").GetComponent<UILabel>().color);

        Play.Click(info, "top/backBtn");
        Assert.Null(Play.Window<MoreInfoWindow>());
        Assert.True(closed);
    }

    // System tips: the server's daily-task score push and a purchase answer become toasts.
    [Fact]
    public void ScorePushAndPurchaseAnswerShowToasts()
    {
        Settings();
        var words = new SoltaTo.PB.Table.LanguageData();
        words.languagePB.Add(new SoltaTo.PB.Table.LanguagePB { ID = 1, Key = "Tips_Txt04", English = "Task score +{0}" });
        Play.UseTable<SoltaTo.PB.Table.LanguageTable>().LoadTable(words);
        var items = new SoltaTo.PB.Table.ItemData();
        items.itemPB.Add(new SoltaTo.PB.Table.ItemPB { ID = 7, Name = "Sword" });
        Play.UseTable<SoltaTo.PB.Table.ItemTable>().LoadTable(items);
        try
        {
            Play.Deliver(new DailyTaskScoreIncreasePush { increase_score = 5 });
            var buy = new BuyItemResp { reward = new Reward() };
            buy.reward.items.Add(new ItemsField { item_id = 7, count = 1 });
            Play.Deliver(buy);
            for (int i = 0; i < 20; i++) EngineLoop.RunFrame();
            Assert.Equal(new[] { "Task score +5", "Sword Buy_Success" }, Toasts());
        }
        finally
        {
            Play.DropTable<SoltaTo.PB.Table.LanguageTable>();
            Play.DropTable<SoltaTo.PB.Table.ItemTable>();
        }
    }

    // The newbie guide: the server's answer that a node ended starts the node that follows it;
    // its dialog shows the NPC's words and a tap ends the node, which the server then confirms.
    [Fact]
    public void FinishedNodeStartsTheNextGuideDialogAndATapEndsIt()
    {
        EngineLoop.Reset();
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.Dialog, ParametType = 1,
            ParametOne = "GuideHello", ParametTwo = new SoltaTo.PB.Table.KvField { Key = (int)NpcTowardType.Left, Value = 5 } });
        var npcs = new SoltaTo.PB.Table.NpcData();
        npcs.npcPB.Add(new SoltaTo.PB.Table.NpcPB { ID = 5, Name = "Adviser", Picture = "adviser" });
        Play.UseTable<NpcTable>().LoadTable(npcs);
        NewbieGuideDataMgr guide = Singleton<NewbieGuideDataMgr>.Instance;
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            EngineLoop.RunFrame();
            var window = Play.Window<NewbieGuideWindow>();
            Assert.Equal("Adviser", Text(window, "Dialog/Content/Title/Label"));
            Assert.Equal("[b]GuideHello[-]", Text(window, "Dialog/Content/Label"));

            Play.Click(window, "Dialog");
            Assert.Null(guide.CurrentVO);
            Assert.False(window.gameObject.activeSelf);
            Play.Deliver(new NewbieGuideResp { id = 2 });
            Assert.False(guide.IsOpenNewbieGuide);
        }
        finally
        {
            Play.DropTable<NpcTable>();
            DropGuide();
        }
    }

    // A guide step that frames a button of an open window: tapping the frame presses the button.
    [Fact]
    public void GuideFrameOnAButtonPressesItWhenTapped()
    {
        Settings();
        AppFacade.Instance.SendNotification("show_system_set_wnd");
        EngineLoop.RunFrame();
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.GuideFrame, ParametType = 2,
            ParametOne = "SystemSetting Panel/bgTex/setBodySpr/accountBgBtn" });
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            EngineLoop.RunFrame();
            var window = Play.Window<NewbieGuideWindow>();
            Transform button = Play.Window<SystemSettingWindow>().transform.Find("bgTex/setBodySpr/accountBgBtn");
            Assert.True(window.transform.Find("Guide/Frame").gameObject.activeInHierarchy);
            Assert.Equal(button.position, window.transform.Find("Guide/Frame").position);

            Play.Click(window, "Guide/Frame");
            Assert.NotNull(Play.Window<AccountSettingWindow>());
            Assert.Null(Singleton<NewbieGuideDataMgr>.Instance.CurrentVO);
        }
        finally { DropGuide(); }
    }

    // A node that starts while another is on screen, but whose step's control is not there, is
    // dropped: the node on screen stays current and a tap on its dialog still ends it.
    [Fact]
    public void NodeWhoseControlIsMissingLeavesTheNodeOnScreenCurrent()
    {
        EngineLoop.Reset();
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideHello" },
            (new SoltaTo.PB.Table.NewbieGuidePB { ID = 3, Type = (int)TriggerType.OpenUI, ParametOne = 7 },
             new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 12, GuideType = (int)GuideType.GuideFrame, ParametType = 2, ParametOne = "No Panel/noBtn" }));
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            AppFacade.Instance.SendNotification("OPEN_UI", 7);
            EngineLoop.RunFrame();
            var window = Play.Window<NewbieGuideWindow>();
            Assert.Equal("[b]GuideHello[-]", Text(window, "Dialog/Content/Label"));

            Play.Click(window, "Dialog");
            Assert.False(window.gameObject.activeSelf);
        }
        finally { DropGuide(); }
    }

    // A node of no scene that starts while another is on screen waits, and shows once the node on
    // screen ends, here in the city.
    [Fact]
    public void WaitingNodeOfNoSceneShowsWhenTheNodeOnScreenEnds()
    {
        EngineLoop.Reset();
        SceneType scene = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideHello" },
            (new SoltaTo.PB.Table.NewbieGuidePB { ID = 3, Type = (int)TriggerType.OpenUI, ParametOne = 7 },
             new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 12, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideTalent" }));
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            AppFacade.Instance.SendNotification("OPEN_UI", 7);
            EngineLoop.RunFrame();
            var window = Play.Window<NewbieGuideWindow>();
            Assert.Equal("[b]GuideHello[-]", Text(window, "Dialog/Content/Label"));

            Play.Click(window, "Dialog");
            Assert.Equal(3, Singleton<NewbieGuideDataMgr>.Instance.CurrentVO.GuideID);
            Assert.Equal("[b]GuideTalent[-]", Text(window, "Dialog/Content/Label"));
        }
        finally
        {
            Singleton<SceneMgr>.Instance.CurrSceneType = scene;
            DropGuide();
        }
    }

    // A node whose first step comes after a delay, starting while another is on screen, leaves the
    // node on screen shown, and a tap on its dialog ends it.
    [Fact]
    public void DelayedNodeStartingBehindTheNodeOnScreenLeavesItShown()
    {
        EngineLoop.Reset();
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideHello" },
            (new SoltaTo.PB.Table.NewbieGuidePB { ID = 3, Type = (int)TriggerType.OpenUI, ParametOne = 7 },
             new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 12, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideTalent", DelayTime = 5 }));
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            EngineLoop.RunFrame();
            AppFacade.Instance.SendNotification("OPEN_UI", 7);
            var window = Play.Window<NewbieGuideWindow>();
            Assert.True(window.transform.Find("Dialog").gameObject.activeSelf);

            Play.Click(window, "Dialog");
            Assert.False(window.gameObject.activeSelf);
        }
        finally { DropGuide(); }
    }

    // A node that waits behind the one on screen but belongs to another scene than the one the
    // player has gone to stays waiting when the node on screen ends, and the guide is hidden.
    [Fact]
    public void NodeEndingBeforeAWaitingNodeOfAnotherSceneHidesTheGuide()
    {
        EngineLoop.Reset();
        SceneType scene = Singleton<SceneMgr>.Instance.CurrSceneType;
        Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.City;
        UseGuide(new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 11, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideHello" },
            (new SoltaTo.PB.Table.NewbieGuidePB { ID = 3, Type = (int)TriggerType.GotoWorldMap, Scene = (int)SceneType.City },
             new SoltaTo.PB.Table.NewbieGuideSubPB { ID = 12, GuideType = (int)GuideType.Dialog, ParametType = 1, ParametOne = "GuideMap" }));
        try
        {
            Play.Deliver(new NewbieGuideResp { id = 1 });
            AppFacade.Instance.SendNotification("GOTO_WORLD_MAP");
            EngineLoop.RunFrame();
            var window = Play.Window<NewbieGuideWindow>();
            Assert.Equal("[b]GuideHello[-]", Text(window, "Dialog/Content/Label"));

            Singleton<SceneMgr>.Instance.CurrSceneType = SceneType.Map;
            Play.Click(window, "Dialog");
            Assert.Null(Singleton<NewbieGuideDataMgr>.Instance.CurrentVO);
            Assert.False(window.gameObject.activeSelf);
        }
        finally
        {
            Singleton<SceneMgr>.Instance.CurrSceneType = scene;
            DropGuide();
        }
    }

    // Guide node 2 follows node 1 and has the one step given, and each further node given has its
    // step; the guide starts with nothing finished.
    static void UseGuide(SoltaTo.PB.Table.NewbieGuideSubPB step,
        params (SoltaTo.PB.Table.NewbieGuidePB node, SoltaTo.PB.Table.NewbieGuideSubPB step)[] more)
    {
        var nodes = new SoltaTo.PB.Table.NewbieGuideData();
        nodes.newbieGuidePB.Add(new SoltaTo.PB.Table.NewbieGuidePB { ID = 1, Type = (int)TriggerType.NodeGudie });
        var second = new SoltaTo.PB.Table.NewbieGuidePB { ID = 2, Type = (int)TriggerType.NodeGudie, ParametOne = 1 };
        second.Item.Add(step.ID);
        nodes.newbieGuidePB.Add(second);
        var steps = new SoltaTo.PB.Table.NewbieGuideSubData();
        steps.newbieGuideSubPB.Add(step);
        foreach (var (node, nodeStep) in more)
        {
            node.Item.Add(nodeStep.ID);
            nodes.newbieGuidePB.Add(node);
            steps.newbieGuideSubPB.Add(nodeStep);
        }
        Play.UseTable<SoltaTo.PB.Table.NewbieGuideTable>().LoadTable(nodes);
        Play.UseTable<SoltaTo.PB.Table.NewbieGuideSubTable>().LoadTable(steps);
        Singleton<NewbieGuideDataMgr>.Instance.Init(new List<int>());
    }

    // With no guide rows the guide is off again, with no node current or waiting; the node report
    // that found no game socket started a reconnect, which ends here.
    static void DropGuide()
    {
        Play.DropTable<SoltaTo.PB.Table.NewbieGuideTable>();
        Play.DropTable<SoltaTo.PB.Table.NewbieGuideSubTable>();
        NewbieGuideDataMgr guide = Singleton<NewbieGuideDataMgr>.Instance;
        guide.Init(new List<int>());
        guide.CurrentVO = null;
        ((Queue<NewbieGuideVO>)typeof(NewbieGuideDataMgr).GetField("_waitQueue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(guide)).Clear();
        Play.NoReconnect();
    }

    // The opening story for a first-time player (GoToCG, which the enter-game answer sends then):
    // it plays in its own scene, and skipping it goes on to role creation.
    [Fact]
    public void FirstTimeStoryPlaysAndSkipGoesToRoleCreate()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("GoToCG");
        Play.Until(() => Play.Window<BeginCGWindow>() != null);
        Assert.Equal(SceneType.BeginCG, Singleton<SceneMgr>.Instance.CurrSceneType);

        Play.Click(Play.Window<BeginCGWindow>(), "skipBtn");
        Play.Until(() => Play.Window<RoleCreateWnd>() != null);
        Assert.Equal(SceneType.RoleCreate, Singleton<SceneMgr>.Instance.CurrSceneType);
        Assert.Null(Play.Window<BeginCGWindow>());
    }

    // Start to role create: the login answer names the game server (the stand-in here); the game
    // server's enter-game answer for a player without a role loads the role-create scene, whose
    // window lists the portraits and a random name, and refuses a name that breaks the rules.
    [Fact]
    public void EnterGameWithoutARoleOpensRoleCreateWhichChecksTheName()
    {
        Settings();
        var first = new SoltaTo.PB.Table.FirstNameData();
        first.firstNamePB.Add(new SoltaTo.PB.Table.FirstNamePB { ID = 1, Name = "Arno" });
        Play.UseTable<SoltaTo.PB.Table.FirstNameTable>().LoadTable(first);
        var last = new SoltaTo.PB.Table.LastNameData();
        last.lastNamePB.Add(new SoltaTo.PB.Table.LastNamePB { ID = 1, Name = "Stone" });
        Play.UseTable<SoltaTo.PB.Table.LastNameTable>().LoadTable(last);
        var images = new SoltaTo.PB.Table.PlayerImageData();
        for (int id = 1; id <= 2; id++)
            images.playerImagePB.Add(new SoltaTo.PB.Table.PlayerImagePB { ID = id, Icon = "Head_0" + id, Resouce = "Head_0" + id });
        Play.UseTable<SoltaTo.PB.Table.PlayerImageTable>().LoadTable(images);
        var online = new SoltaTo.PB.Table.OnLineGiftData();                // the online gift the server names
        online.onLineGiftPB.Add(new SoltaTo.PB.Table.OnLineGiftPB { ID = 1, Time = 60 });
        Play.UseTable<SoltaTo.PB.Table.OnLineGiftTable>().LoadTable(online);
        var grades = new SoltaTo.PB.Table.GiftGradeData();
        grades.giftGradePB.Add(new SoltaTo.PB.Table.GiftGradePB { ID = (int)GiftBagType.OnLineGift, Importance = 1 });
        Play.UseTable<SoltaTo.PB.Table.GiftGradeTable>().LoadTable(grades);
        var server = Play.Server(("EnterGameServerResp", "{\"is_create_role\": false, " +
            "\"castle_pos\": {\"x\": 1, \"y\": 1}, \"info\": {\"id\": 9, \"name\": \"p\", \"level\": 1}, " +
            "\"build_info\": [{\"id\": 1, \"config_id\": 1, \"build_position\": 1}], \"system_set\": {\"using_language\": 100}, \"role_vip_info\": {}}"),
            ("OnLineGiftResp", "{\"gift_id\": 1}"));
        Play.NoReconnect();
        try
        {
            var login = new LoginResp { userid = 9, session = 3 };
            login.servers.Add(new GameServer { id = 1, name = "S1", ip = "127.0.0.1", port = server.Port });
            Play.Deliver(login);
            Play.Until(() => Play.Window<RoleCreateWnd>() != null);
            EngineLoop.RunFrame();
            var role = Play.Window<RoleCreateWnd>();
            Assert.Equal(SceneType.RoleCreate, Singleton<SceneMgr>.Instance.CurrSceneType);
            Assert.Equal(2, role.transform.Find(RoleCreateWnd.grid).childCount);
            UIInput name = role.transform.Find(RoleCreateWnd.input).GetComponent<UIInput>();
            Assert.Equal("Arno·Stone", name.value);

            name.value = "A b";
            Play.Click(role, RoleCreateWnd.confirm_btn);
            Assert.Equal(new[] { "LordName_Desc01" }, Toasts());
        }
        finally
        {
            Singleton<NetController>.Instance.CloseAllSocket();
            server.Stop();
            Play.DropTable<SoltaTo.PB.Table.FirstNameTable>();
            Play.DropTable<SoltaTo.PB.Table.LastNameTable>();
            Play.DropTable<SoltaTo.PB.Table.PlayerImageTable>();
            Play.DropTable<SoltaTo.PB.Table.OnLineGiftTable>();
            Play.DropTable<SoltaTo.PB.Table.GiftGradeTable>();
        }
    }

    // A kick-out push from the server: the player is told why, and the box's button goes back to
    // the login scene and window.
    [Fact]
    public void KickedOutPlayerIsToldWhyAndSentBackToLogin()
    {
        Play.NoReconnect();
        Play.Deliver(new KickOutPush { result = 2 });
        MsgBoxBase box = Play.Window<MsgBoxBase>();
        Assert.Equal("AccountLoginInOtherEquipment", Text(box, "LabelMsg"));

        Play.Click(box, "BtnConfirm");
        Play.Until(() => Play.Window<LoginWindow>() != null);
        Assert.Equal(SceneType.Login, Singleton<SceneMgr>.Instance.CurrSceneType);
        Assert.Null(Play.Window<MsgBoxBase>());
    }

    // A server error code shows the error table's text, or the bare code when the table lacks it.
    [Fact]
    public void ServerErrorCodeShowsTheTableTextOrTheCode()
    {
        EngineLoop.Reset();
        var rows = new SoltaTo.PB.Table.ErrorCodeData();
        rows.errorCodePB.Add(new SoltaTo.PB.Table.ErrorCodePB { ID = 12, Content = "GoldNotEnough" });
        Play.UseTable<SoltaTo.PB.Table.ErrorCodeTable>().LoadTable(rows);
        try
        {
            AppFacade.Instance.SendNotification("NET_ERROR_CODE", 12);
            Assert.Equal("GoldNotEnough", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
            AppFacade.Instance.SendNotification("NET_ERROR_CODE", 13);
            Assert.Equal("ServerError:13", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.ErrorCodeTable>(); }
    }

    // Login and register forms refuse, before any connection, an empty account, a short account and
    // a password that isn't repeated the same.
    [Fact]
    public void LoginAndRegisterRefuseBadAccountsBeforeConnecting()
    {
        EngineLoop.Reset();
        AppFacade.Instance.SendNotification("ShowLoginWindow");
        EngineLoop.RunFrame();
        LoginWindow login = Play.Window<LoginWindow>();
        login.transform.Find("User").GetComponent<UIInput>().value = "";
        Play.Click(login, "LoginBtn");
        Assert.Equal("AccountInput", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));

        AppFacade.Instance.SendNotification("ShowRegisterWindow");
        EngineLoop.RunFrame();
        RegisterWindow register = Play.Window<RegisterWindow>();
        register.transform.Find("User").GetComponent<UIInput>().value = "abc";
        register.transform.Find("Password").GetComponent<UIInput>().value = "secret1";
        register.transform.Find("Confirm").GetComponent<UIInput>().value = "secret2";
        Play.Click(register, "RegBtn");
        Assert.Equal("Inconformity", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        System.Threading.Thread.Sleep(600);   // UITransEvent takes one click per half second
        register.transform.Find("Confirm").GetComponent<UIInput>().value = "secret1";
        Play.Click(register, "RegBtn");
        Assert.Equal("AccountError", Text(Play.Window<MsgBoxBase>(), "LabelMsg"));
        Assert.False(Singleton<SoltaTo.Net.NetMgr>.Instance.IsConnected(ConnectType.Login));
    }

    // A login with "remember" off keeps the account but leaves no password in the account file,
    // not even one an earlier login saved.
    [Fact]
    public void LoginWithRememberOffSavesNoPassword()
    {
        EngineLoop.Reset();
        Play.NoReconnect();
        PlayerPrefs.SetInt("isRemember", 1);
        UserConfig.Instance.SaveAccount("tester", "secret");
        AppFacade.Instance.SendNotification("ShowLoginWindow");
        EngineLoop.RunFrame();
        LoginWindow login = Play.Window<LoginWindow>();
        login.transform.Find("Remember").GetComponent<UIToggle>().value = false;
        login.transform.Find("User").GetComponent<UIInput>().value = "tester";
        login.transform.Find("Password").GetComponent<UIInput>().value = "secret";
        try
        {
            Play.Click(login, "LoginBtn");
            // The connection's answer, here a refusal, frees the button again.
            var clicked = typeof(LoginWindow).GetField("_isClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Play.Until(() => !(bool)clicked.GetValue(login));
            UserConfig.AccountData saved = UserConfig.Instance.LoadAccount();
            Assert.Equal("tester", saved.userName);
            Assert.Equal("", saved.passWord);
            Assert.DoesNotContain("secret", System.IO.File.ReadAllText(PathUtil.persistentDataPath + "account.dat"));
        }
        finally { PlayerPrefs.SetInt("isRemember", 1); }
    }

    // Lord names: 3 to 15 characters, letters, digits, CJK and the middle dot only, and none of the
    // filter table's words; the first rule broken names its toast.
    [Fact]
    public void LordNameRulesCheckLengthCharactersAndFilterInOrder()
    {
        Settings();
        var rows = new SoltaTo.PB.Table.FilterData();
        rows.filterPB.Add(new SoltaTo.PB.Table.FilterPB { ID = 1, Filter = "badword" });
        Play.UseTable<SoltaTo.PB.Table.FilterTable>().LoadTable(rows);
        try
        {
            RoleCreateMgr names = Singleton<RoleCreateMgr>.Instance;
            Assert.False(names.Validate("Ab"));
            Assert.False(names.Validate("Arno Stone"));
            Assert.False(names.Validate("Arno·badword"));
            Assert.True(names.Validate("Arno·Stone"));
            for (int i = 0; i < 40; i++) EngineLoop.RunFrame();   // toasts come half a second apart
            Assert.Equal(new[] { "LordName_Desc01", "LordName_Desc01", "Error110" }, Toasts());
        }
        finally { Play.DropTable<SoltaTo.PB.Table.FilterTable>(); }
    }

    // An empty filter table refuses no name as sensitive.
    [Fact]
    public void AnEmptyFilterTableRefusesNoName()
    {
        Settings();
        Play.UseTable<SoltaTo.PB.Table.FilterTable>().LoadTable(new SoltaTo.PB.Table.FilterData());
        try
        {
            Assert.True(new RoleCreateMgr().Validate("Arno·Stone"));
        }
        finally { Play.DropTable<SoltaTo.PB.Table.FilterTable>(); }
    }

    // Toasts: at most ten wait or show at once, an eleventh is dropped, and each leaves the queue
    // once it has faded out.
    [Fact]
    public void AtMostTenToastsWaitAndEachLeavesWhenFaded()
    {
        Settings();
        for (int i = 0; i < 11; i++) Singleton<UIMgr>.Instance.Toast("Tip" + i);
        EngineLoop.RunFrame();
        Assert.Equal(10, Singleton<SystemTipsDataMgr>.Instance.ToastQueue.Count);
        var seen = new HashSet<string>();
        for (int frame = 0; frame < 300; frame++)
        {
            EngineLoop.RunFrame();
            seen.UnionWith(Toasts());
        }
        Assert.Equal(10, seen.Count);
        Assert.DoesNotContain("Tip10", seen);
        Assert.Empty(Singleton<SystemTipsDataMgr>.Instance.ToastQueue);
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

    // Other tests send game requests with no game socket, which starts NetController's reconnect
    // (process-wide); its connect answers still on their way are let in and run, then the
    // reconnect ends and the windows they opened go.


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
