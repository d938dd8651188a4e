/*
 * Shows another guild's card. InitView fills the name, flag, language flag, power, member count,
 * leader and bugle text from values its caller passes. The apply and chat buttons only broadcast
 * apply_for_join and private_chat for a listener. InitApplyForJoinLbl and the two gray methods let
 * that listener set the apply label and grey out either button.
 */
using UnityEngine;

/// <summary>
/// Another guild's card, opened by UnionInformationMediator when the information reply arrives.
/// </summary>
public class UnionInformationWindow : UIPopup
{
    private const string nameLbl = "mainBg/nameLbl";
    private const string flagSpr = "mainBg/flagSpr";
    private const string languageSpr = "mainBg/languageSpr";
    private const string powerLbl = "mainBg/powerLbl";
    private const string memberLbl = "mainBg/memberLbl";
    private const string bossLbl = "mainBg/bossLbl";
    private const string bugleLbl = "mainBg/bugleLbl";
    public const string applyBtn = "mainBg/applyBtn";
    private const string applyLbl = "mainBg/applyBtn/applyLbl";
    public const string chatBtn = "mainBg/chatBtn";
    private const string chatLbl = "mainBg/chatBtn/chatLbl";

    protected override void OnInit()
    {
        Trans.Init(new[] { nameLbl, flagSpr, languageSpr, powerLbl, memberLbl, bossLbl, bugleLbl, applyBtn, applyLbl, chatBtn, chatLbl });
        Trans[applyBtn].onClick = () => Broadcast("apply_for_join");
        Trans[chatBtn].onClick = () => Broadcast("private_chat");
    }

    private void Start()
    {
        Trans[chatLbl].text = UIUtil.XLAT("Mail");
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    public void InitView(string name, string shortName, string flag, int lang, int power, int members, int maxNum, string bossName, string bugle)
    {
        // A short name of ABC and a name of Knights show as (ABC)Knights.
        Trans[nameLbl].text = string.Format("({0}){1}", shortName, name);
        // A one-character flag gets a leading zero, so flag "7" gives TY_QiZhi07 and flag "12"
        // gives TY_QiZhi12. The flag must not be null, since its Length is read.
        Trans[flagSpr].spriteName = string.Format(flag.Length == 1 ? "TY_QiZhi0{0}" : "TY_QiZhi{0}", flag);
        Trans[languageSpr].spriteName = Singleton<UnionDataMgr>.Instance.GetFlagNameByLanType(lang);
        Trans[powerLbl].text = DataUtil.NumberFormat(power);
        // 12 members of a 50 cap show as 12/50.
        Trans[memberLbl].text = members + "/" + maxNum;
        Trans[bossLbl].text = bossName;
        Trans[bugleLbl].text = bugle;
    }

    /// <summary>
    /// 1 apply, 2 join without approval, 3 application pending.
    /// </summary>
    public void InitApplyForJoinLbl(int mode)
    {
        // Any mode other than 2 or 3, including 0, shows Apply.
        Trans[applyLbl].text = UIUtil.XLAT(mode == 2 ? "Join" : mode == 3 ? "WaitApproval" : "Apply");
    }

    public void GrayApplyForJoinBtn()
    {
        UIUtil.SetBtnGray(Trans[applyBtn], true);
    }

    public void GrayPrivateChatBtn()
    {
        UIUtil.SetBtnGray(Trans[chatBtn], true);
    }
}
