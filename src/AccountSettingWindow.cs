/*
 * Shows the player's account summary and third-party binding state, and turns button clicks into
 * named broadcasts for whatever listens to them. OnInit registers every widget path with Trans and
 * then wires the buttons, so the paths must be registered before any Trans lookup. Start fills the
 * one-off profile text from UserDataMgr, SetDataMgr and the castle entity, then calls UpdateView.
 * UpdateView rebuilds the three binding labels, the first-bind hint and the safety line from
 * SetDataMgr.systemSetInfo, and it is public so it can be rerun when that info changes.
 */
using UnityEngine;

public class AccountSettingWindow : UIFullScreen
{
    #region 组件
    /// <summary>
    /// Each constant is a hierarchy path below this window, and it also serves as the Trans key. A
    /// path changed in the prefab must be changed here too, or the lookups below will not find the
    /// widget.
    /// </summary>
    private const string iconSpr = "bgTex/topWid/playerMsgSpr/iconSpr";
    private const string nameLbl = "bgTex/topWid/playerMsgSpr/nameLbl";
    private const string versionInformationLbl = "bgTex/topWid/playerMsgSpr/versionInformationLbl";
    private const string serverLbl = "bgTex/topWid/playerMsgSpr/serverLbl";
    private const string fightingCapacityLbl = "bgTex/topWid/playerMsgSpr/powerSpr/fightingCapacityLbl";
    private const string facebookLbl = "bgTex/topWid/bindingStateSpr/facebookIcon/facebookLbl";
    private const string stateLbl = "bgTex/topWid/bindingStateSpr/facebookIcon/stateLbl";
    private const string googleplayLbl = "bgTex/topWid/bindingStateSpr/googleIcon/googleplayLbl";
    private const string stateLbl1 = "bgTex/topWid/bindingStateSpr/googleIcon/stateLbl1";
    private const string weChatLbl = "bgTex/topWid/bindingStateSpr/weChatIcon/weChatLbl";
    private const string stateLbl2 = "bgTex/topWid/bindingStateSpr/weChatIcon/stateLbl2";
    private const string fistBindMsgLbl = "bgTex/topWid/bindingAccountSpr/fistBindMsgLbl";
    private const string safeStateLbl = "bgTex/topWid/bindingAccountSpr/safeStateLbl";
    private const string Label = "bgTex/accountSetBottomSpr/Label";
    private const string nextStartLbl = "bgTex/accountSetBottomSpr/nextStartBtn/nextStartLbl";
    private const string bindLbl = "bgTex/topWid/bindingAccountSpr/bindBtn/bindLbl";
    private const string switchAccountLbl = "bgTex/accountSetBottomSpr/switchAccountBtn/switchAccountLbl";

    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string backButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string nextStartBtn = "bgTex/accountSetBottomSpr/nextStartBtn";
    private const string bindBtn = "bgTex/topWid/bindingAccountSpr/bindBtn";
    private const string switchAccountBtn = "bgTex/accountSetBottomSpr/switchAccountBtn";
    #endregion

    #region 事件
    /// <summary>
    /// These are the event names the click handlers broadcast, and a listener must register under
    /// exactly these strings.
    /// </summary>
    public const string BIND_WND = "bind_wnd";
    public const string SWITCH_ACCOUNT_WND = "switchAccount_wnd";
    public const string NEXT_START_BTN = "nextStart_btn";
    #endregion

    protected override void OnInit()
    {
        // Every path that Start, InitEvent or UpdateView later reads through Trans is listed here,
        // including the three top-bar entries that come from the shared window frame.
        Trans.Init(
            googleplayLbl,
            serverLbl,
            versionInformationLbl,
            iconSpr,
            fightingCapacityLbl,
            nameLbl,
            weChatLbl,
            switchAccountBtn,
            safeStateLbl,
            Label,
            nextStartBtn,
            bindBtn,
            facebookLbl,
            fistBindMsgLbl,
            nextStartLbl,
            bindLbl,
            stateLbl1,
            stateLbl2,
            switchAccountLbl,
            stateLbl,

            closeBtn,
            backButton,
            NameLabel
            );

        // InitEvent must run after Trans.Init because it looks the buttons up by the paths just
        // registered.
        InitEvent();
    }

    private void Start()
    {
        SetTitleName(NameLabel, "Account");
        // Icon ids are padded to two digits after "lingzhu", so id 3 gives "lingzhu03" and id 10
        // "lingzhu10"; id 0 falls back to "lingzhu01".
        Trans[iconSpr].spriteName =
            Singleton<UserDataMgr>.Instance.IconID == 0 ?
            "lingzhu01" : string.Format("lingzhu{0:00}", Singleton<UserDataMgr>.Instance.IconID);
        Trans[nameLbl].text = string.Format("[B]{0}[-]", Singleton<UserDataMgr>.Instance.UserName);
        CityEntity entity = CityMgr.GetEntitySingle(BuildType.Castle);
        // Without a castle entity, the level label keeps whatever text the prefab gives it. With a
        // castle at level 12, it reads as the localized CastleLevel text followed by ":12".
        if (entity != null) 
        {
            Trans[versionInformationLbl].text = UIUtil.XLAT("CastleLevel")+":"+entity.EntityVO.Level;
        }
            
        // The server label follows the same rule: when Servers is null the label is left
        // untouched, otherwise it reads "(" + localized KingDom + ":" + server name + ")".
        if (Singleton<SetDataMgr>.Instance.Servers != null)
        {
            Trans[serverLbl].text = string.Format("({0}:{1})", UIUtil.XLAT("KingDom"), Singleton<SetDataMgr>.Instance.Servers.name);
        }
        Trans[fightingCapacityLbl].text = Singleton<UserDataMgr>.Instance.Power.ToString();
        Trans[Label].text = UIUtil.XLAT("NewProcess");
        Trans[nextStartLbl].text = UIUtil.XLAT("StartNewGame", true, true);
        Trans[bindLbl].text = UIUtil.XLAT("TiedAccountNumber", true, true);
        Trans[switchAccountLbl].text = UIUtil.XLAT("SwitchAccountNumber", true, true);
        // Start ends by filling the binding section, so it is populated together with the rest of
        // the window when it is first shown.
        UpdateView();
    }

    private void InitEvent()
    {
        // Each handler only broadcasts its event name. Binding, switching accounts and restarting
        // are carried out by whoever handles those events.
        Trans[bindBtn].onClick = OnBindBtn;
        Trans[switchAccountBtn].onClick = OnSwitchAccountBtn;

        Trans[nextStartBtn].onClick = OnNextStartBnt;
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;
    }

    /// <summary>
    /// Broadcasts PreClose so that listeners can detach themselves before the window closes, as the
    /// mediators in this module do.
    /// </summary>
    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void OnBindBtn()
    {
        Broadcast(BIND_WND);
    }

    private void OnSwitchAccountBtn()
    {
        Broadcast(SWITCH_ACCOUNT_WND);
    }

    private void OnNextStartBnt()
    {
        Broadcast(NEXT_START_BTN);
    }

    public void UpdateView()
    {
        // A provider counts as bound only when its field equals VerificationType.verify, and any
        // other value shows NotTied. Each of the three providers is checked on its own.
        var accountInfo = Singleton<SetDataMgr>.Instance.systemSetInfo;
        Trans[facebookLbl].text = UIUtil.XLAT("Facebook");
        if (accountInfo.facebook != (int)VerificationType.verify)
        {
            Trans[stateLbl].text =
                UIUtil.XLAT("NotTied");
        }

        else
        {
           
            Trans[stateLbl].text = UIUtil.XLAT("Tied");
        }


        Trans[googleplayLbl].text = UIUtil.XLAT("Googleplay");
        if (accountInfo.googleplay != (int)VerificationType.verify)
        {
            Trans[stateLbl1].text = 
                UIUtil.XLAT("NotTied");

        }
        else
        {
          
            Trans[stateLbl1].text =
                UIUtil.XLAT("Tied");
        }

        Trans[weChatLbl].text = UIUtil.XLAT("MicroLetter");
        if (accountInfo.wechat != (int)VerificationType.verify)
        {
            Trans[stateLbl2].text =
                UIUtil.XLAT("NotTied");
        }
        else
        {
            Trans[stateLbl2].text =
                UIUtil.XLAT("Tied");
        }



        // The first-bind hint is shown with the FirstTied text whenever is_fist_bind differs from
        // FirstType.firstMAy, and it is hidden when the two match.
        if (accountInfo.is_fist_bind != (int)FirstType.firstMAy)
        {
            Trans[fistBindMsgLbl].activeSelf = true;
            Trans[fistBindMsgLbl].text =
                UIUtil.XLAT("FirstTied");
        }
        else
        {
            Trans[fistBindMsgLbl].activeSelf = false;
        }
        // Danger is reported only when none of the three providers is verified, and binding any
        // one of them switches the line to Safety. In the Danger variant, inline colour tags make
        // the word red and put the TiedSuggest advice after it in white.
        if (accountInfo.facebook != (int)VerificationType.verify
            && accountInfo.googleplay != (int)VerificationType.verify
            && accountInfo.wechat != (int)VerificationType.verify)
        {
            Trans[safeStateLbl].text =
                UIUtil.XLAT("AccountNumberDanger")
                + ":[FF0000FF]" +
                UIUtil.XLAT("Danger")
                + "  [FFFFFF](" + UIUtil.XLAT("TiedSuggest") + ")";
        }
        else
        {
            Trans[safeStateLbl].text =
                UIUtil.XLAT("AccountNumberDanger")
                + ":[30D78BFF]"
                + UIUtil.XLAT("Safety");

        }

       
    }

}
