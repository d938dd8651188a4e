/*
 * Full-screen settings menu that localizes its entry labels, shows the app version and a server
 * clock, and routes each entry click. OnInit registers the labels and buttons with Trans, wires
 * the click handlers and subscribes to TimeDataMgr's timer. OnPreClose removes the timer
 * subscription before broadcasting PreClose. The account, language, reminder and options entries
 * broadcast one of the public event names for a listener to act on. The forum, terms of service
 * and game description entries are passed to AIHelpMgr as path keys. Texts are filled in Start,
 * after OnInit has registered their paths.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;
using UnityEngine.Events;

public class SystemSettingWindow : UIFullScreen
{
    #region Field
    /// <summary>
    /// Child paths looked up through Trans; each label path sits under its button's path.
    /// </summary>
    private const string optionsLbl = "bgTex/setBodySpr/optionsBgBtn/optionsLbl";
    private const string accountLbl = "bgTex/setBodySpr/accountBgBtn/accountLbl";
    private const string languageLbl = "bgTex/setBodySpr/languageBgBtn/languageLbl";
    private const string informLbl = "bgTex/setBodySpr/informBgBtn/informLbl";
    private const string forumLbl = "bgTex/setBodySpr/forumBgBtn/forumLbl";
    private const string termsServiceLbl = "bgTex/setBodySpr/termsServiceBgBtn/termsServiceLbl";
    private const string gameDescriptionLbl = "bgTex/setBodySpr/gameDescriptionBgBtn/gameDescriptionLbl";

    private const string timeLbl = "bgTex/versionsMsgSpr/timeLbl";
    private const string versionInformationLbl = "bgTex/versionsMsgSpr/versionInformationLbl";

    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string backBtn = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";

    private const string forumBgBtn = "bgTex/setBodySpr/forumBgBtn";
    private const string languageBgBtn = "bgTex/setBodySpr/languageBgBtn";
    private const string optionsBgBtn = "bgTex/setBodySpr/optionsBgBtn";
    private const string informBgBtn = "bgTex/setBodySpr/informBgBtn";
    private const string accountBgBtn = "bgTex/setBodySpr/accountBgBtn";
    private const string termsServiceBgBtn = "bgTex/setBodySpr/termsServiceBgBtn";
    private const string gameDescriptionBgBtn = "bgTex/setBodySpr/gameDescriptionBgBtn";
    private const string servertimeLbl = "bgTex/versionsMsgSpr/servertimeLbl";

    /// <summary>
    /// Event names broadcast by the entry buttons; listeners subscribe with these same strings.
    /// </summary>
    public const string forum_wnd = "forum_wnd";
    public const string language_wnd = "language_wnd";
    public const string options_wnd = "options_wnd";
    public const string inform_wnd = "inform_wnd";
    public const string account_wnd = "account_wnd";
    public const string system_service_wnd = "system_service_wnd";

    #endregion

    #region Function

    protected override void OnInit()
    {
        // Registers the paths that later Trans lookups in Start, InitEvent and OnTimer use.
        Trans.Init(
            optionsLbl,
            accountLbl,
            languageLbl,
            accountBgBtn,
            optionsBgBtn,
            informBgBtn,
            timeLbl,
            versionInformationLbl,
            closeBtn,
            forumBgBtn,
            languageBgBtn,
            informLbl,
            forumLbl,
            NameLabel,
            termsServiceLbl,
            termsServiceBgBtn,
            gameDescriptionLbl,
            gameDescriptionBgBtn,
            servertimeLbl
            );
        InitEvent();
    }

    void Start()
    {
        // Each label takes a localized key. The version line combines a localized prefix with
        // Unity's Application.version in the form "{prefix} : {version}".
        SetTitleName(NameLabel, "Setting");
        Trans[optionsLbl].text = UIUtil.XLAT("SystemOptions", false, true);
        Trans[accountLbl].text = UIUtil.XLAT("AccountNumber", false, true);
        Trans[languageLbl].text = UIUtil.XLAT("Language", false, true);
        Trans[informLbl].text = UIUtil.XLAT("Reminder", false, true);
        Trans[forumLbl].text = UIUtil.XLAT("Forum", false, true);
        Trans[termsServiceLbl].text = UIUtil.XLAT("SystemService", false, true);
        Trans[gameDescriptionLbl].text = UIUtil.XLAT("GameDescription", false, true);
        Trans[versionInformationLbl].text = string.Format("{0} : {1}", UIUtil.XLAT("Version", false, false), Application.version);
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = new EventDelegate.Callback(OnCloseBtnClick);
        Trans[backBtn].onClick = new EventDelegate.Callback(OnBackBtnClick);
        Trans[forumBgBtn].onClick = new EventDelegate.Callback(OnForumBtn);
        Trans[languageBgBtn].onClick = new EventDelegate.Callback(OnLanguageBtn);
        Trans[informBgBtn].onClick = new EventDelegate.Callback(OnInformBtn);
        Trans[optionsBgBtn].onClick = new EventDelegate.Callback(OnOptionsBtn);
        Trans[accountBgBtn].onClick = new EventDelegate.Callback(OnAccountBtn);
        Trans[termsServiceBgBtn].onClick = new EventDelegate.Callback(OnTermsServiceBtn);
        Trans[gameDescriptionBgBtn].onClick = new EventDelegate.Callback(OngameDescriptionBtn);

        // The subscription lasts until OnPreClose removes it. The clock label is written only on
        // timer ticks, so it is not set until the first tick.
        Singleton<TimeDataMgr>.Instance.OnTimerEvent += OnTimer;
    }

    public override void OnPreClose()
    {
        Singleton<TimeDataMgr>.Instance.OnTimerEvent -= OnTimer;
        Broadcast(PreClose);
    }

    private void OnAccountBtn()
    {
        // The window does not open a sub-window itself; it only broadcasts the event name.
        Broadcast(account_wnd);
    }

    private void OnLanguageBtn()
    {
        Broadcast(language_wnd);
    }

    private void OnInformBtn()
    {
        Broadcast(inform_wnd);
    }

    private void OnOptionsBtn()
    {
        Broadcast(options_wnd);
    }

    private void OnForumBtn()
    {
        // Forum, terms and description are handled by AIHelpMgr through a path key rather than by
        // a broadcast.
        Singleton<AIHelpMgr>.Instance.ProcessUIPath("GameForum");
    }

    private void OnTermsServiceBtn()
    {
        Singleton<AIHelpMgr>.Instance.ProcessUIPath("SystemService");
    }

    private void OngameDescriptionBtn()
    {
        Singleton<AIHelpMgr>.Instance.ProcessUIPath("GameDescription");
    }

    private void OnTimer(TimeDataMgr.TimerProgress func)
    {
        // Ignores the progress argument and rewrites the label from the current server time on
        // every tick.
        Trans[timeLbl].text = DataUtil.LondonConvertUnixTime(Singleton<TimeDataMgr>.Instance.ServerTime);
    }

    #endregion
}
