/*
 * Full-screen account switching window. Start fills the title, the three account button labels and
 * a caveat message from localized keys. Each of the three account buttons only broadcasts its
 * event name, faceBook_btn, googlePlay_btn or weChat_btn, and the window takes no other action on
 * those clicks. Close and back go to the base-class handlers, and OnPreClose broadcasts PreClose.
 */
using UnityEngine;

public class SwitchAccountWindow : UIFullScreen
{
    private const string googlePlayLbl = "bgTex/googlePlayBtn/googlePlayLbl";
    private const string faceBookLbl = "bgTex/faceBookBtn/faceBookLbl";
    private const string weChatLbl = "bgTex/weChatBtn/weChatLbl";
    private const string MsgLbl = "bgTex/MsgLbl";
    private const string googlePlayBtn = "bgTex/googlePlayBtn";
    private const string weChatBtn = "bgTex/weChatBtn";
    private const string faceBookBtn = "bgTex/faceBookBtn";
    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string backButton = "bgTex/Top/BackButton";
    private const string NameLabel = "bgTex/Top/NameLabel";


    /// <summary>
    /// Each event name goes out with no data attached, so a handler can tell which account type was
    /// chosen only by the name.
    /// </summary>
    public const string faceBook_btn = "faceBook_btn";// faceBook按钮
    public const string googlePlay_btn = "googlePlay_btn";// googlePlay按钮
    public const string weChat_btn = "weChat_btn";// weChat按钮
    public SwitchAccountWindow()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(MsgLbl, weChatBtn, faceBookBtn, closeBtn, googlePlayLbl, faceBookLbl, googlePlayBtn, weChatLbl, NameLabel);

        // Click handlers are bound during OnInit, which comes before Start fills in the label
        // texts.
        InitEvent();
    }

	void Start () {
        SetTitleName(NameLabel, "SwitchAccountNumber");
        Trans[faceBookLbl].text = UIUtil.XLAT("FaceBookAccountNumber", true);

        Trans[googlePlayLbl].text = UIUtil.XLAT("GoogleplayAccountNumber", true);

        Trans[weChatLbl].text = UIUtil.XLAT("MicroLetterAccountNumber", true);

        Trans[MsgLbl].text = UIUtil.XLAT("SwitchAccountNumberCaveat", true);
	}

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backButton].onClick = OnBackBtnClick;

        // Each of these handlers calls Broadcast with its own constant and nothing else.
        Trans[faceBookBtn].onClick = OnFaceBookBtn;
        Trans[googlePlayBtn].onClick = OnGooglePlayBtn;
        Trans[weChatBtn].onClick = OnWeChatBtn;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void OnFaceBookBtn()
    {
        Broadcast(faceBook_btn);
    }

    void OnGooglePlayBtn()
    {
        Broadcast(googlePlay_btn);
    }

    void OnWeChatBtn()
    {
        Broadcast(weChat_btn);
    }
}
