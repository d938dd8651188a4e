/*
 * Lists the three bindable providers as buttons and reports each click as a named broadcast.
 * OnInit registers the widget paths and wires the clicks, and Start sets the title and message
 * text before calling UpdateView. UpdateView styles each button from SetDataMgr.systemSetInfo. An
 * unverified provider gets its "...Tied" text on the TY_BlueButton5 sprite with the blue outline
 * colour. A verified provider gets its "...Unbind" text on TY_RedButton4 with the red outline, so
 * each button reads as either bind or unbind.
 */
using UnityEngine;

public class BindAccountWindow : UIFullScreen
{
    #region 组件
    private const string faceBookLbl = "bgTex/faceBookBtn/faceBookLbl";
    private const string googlePlayLbl = "bgTex/googlePlayBtn/googlePlayLbl";
    private const string weChatLbl = "bgTex/weChatBtn/weChatLbl";
    private const string MsgLbl = "bgTex/MsgLbl";

    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string backButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";

    private const string weChatBtn = "bgTex/weChatBtn";
    private const string faceBookBtn = "bgTex/faceBookBtn";
    private const string googlePlayBtn = "bgTex/googlePlayBtn";
    #endregion

    #region 事件

    /// <summary>
    /// These are the broadcast names for the three provider buttons. A listener must match them
    /// exactly, including case.
    /// </summary>
    public const string FACEBOOK_BTN = "faceBook_btn";
    public const string GOOGLEPLAY_BTN = "googlePLay_btn";
    public const string WECHAT_BTN = "weChat_btn";
    #endregion

    protected override void OnInit()
    {
        // The paths listed here become the Trans keys that InitEvent, Start and UpdateView read
        // afterwards.
        Trans.Init(
            faceBookLbl,
            closeBtn,
            weChatBtn,
            weChatLbl,
            MsgLbl,
            googlePlayBtn,
            faceBookBtn,
            googlePlayLbl,
            NameLabel

            );

        InitEvent();
    }

    private void Start()
    {
        // The title key is the same one that AccountSettingWindow uses for its bind button label.
        SetTitleName(NameLabel, "TiedAccountNumber");
        Trans[MsgLbl].text = UIUtil.XLAT("FacebookAndGoogleplay");

        UpdateView();
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;
        Trans[faceBookBtn].onClick = OnFacebookBtn;
        Trans[googlePlayBtn].onClick = OnGoodgleplayBtn;
        Trans[weChatBtn].onClick = OnWechatBtn;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void OnFacebookBtn()
    {
        Broadcast(FACEBOOK_BTN);
    }

    private void OnGoodgleplayBtn()
    {
        Broadcast(GOOGLEPLAY_BTN);
    }

    private void OnWechatBtn()
    {
        Broadcast(WECHAT_BTN);
    }


    /// <summary>
    /// Each provider is styled independently from its own field, so any mix of bound and unbound
    /// buttons can appear at once. Call this again after the binding info changes to bring the
    /// buttons up to date.
    /// </summary>
    public void UpdateView()
    {
        var accountInfo = Singleton<SetDataMgr>.Instance.systemSetInfo;
        if (accountInfo.facebook != (int)VerificationType.verify)
        {
            Trans[faceBookLbl].text =
                UIUtil.XLAT("faceBookTied", true, true);
            // The sprite, the text key and the outline colour change together in each branch, so
            // every button shows one consistent state.
            Trans[faceBookBtn].sprite.spriteName = "TY_BlueButton5";
            Trans[faceBookLbl].label.effectColor = ConstColor.BuleBtnLblContour;
        }

           
        else
        {
            Trans[faceBookLbl].text =
                UIUtil.XLAT("faceBookUnbind", true, true);
            Trans[faceBookBtn].sprite.spriteName = "TY_RedButton4";
            Trans[faceBookLbl].label.effectColor = ConstColor.RedBtnLblContour;
        }
            


        if (accountInfo.googleplay != (int)VerificationType.verify)
        {
            Trans[googlePlayLbl].text =
                UIUtil.XLAT("GoogleplayTied", true, true);
            Trans[googlePlayBtn].sprite.spriteName = "TY_BlueButton5";
            Trans[googlePlayLbl].label.effectColor = ConstColor.BuleBtnLblContour;
        }
            

        else
        {
            Trans[googlePlayLbl].text =
                UIUtil.XLAT("GoogleplayUnbind", true, true);
            Trans[googlePlayBtn].sprite.spriteName = "TY_RedButton4";
            Trans[googlePlayLbl].label.effectColor = ConstColor.RedBtnLblContour;
        }

        if (accountInfo.wechat != (int)VerificationType.verify)
        {
            Trans[weChatLbl].text =
                UIUtil.XLAT("MicroLetterTied", true, true);
            Trans[weChatBtn].sprite.spriteName = "TY_BlueButton5";
            Trans[weChatLbl].label.effectColor = ConstColor.BuleBtnLblContour;
        }


        else
        {
            Trans[weChatLbl].text =
                UIUtil.XLAT("MicroLetterUnbind", true, true);
            Trans[weChatBtn].sprite.spriteName = "TY_RedButton4";
            Trans[weChatLbl].label.effectColor = ConstColor.RedBtnLblContour;
        }

    }
}
