/*
 * Confirmation popup for leaving the alliance. It fills in localized texts and turns the OK and
 * Cancel clicks into broadcasts whose message names are the buttons' own paths.
 */
using Proto = SoltaTo.PB.Proto;
using Table = SoltaTo.PB.Table;
using UnityEngine;

public class UnionQuitPopup : UIPopup
{
    private const string mainBg = "mainBg";
    private const string attentionLabel = "mainBg/attentionLabel";
    private const string titleLab = "mainBg/titleLab";
    /// <summary>
    /// ok and cancel are public because the broadcast messages reuse these path strings, so outside
    /// code can match them.
    /// </summary>
    public const string ok = "mainBg/okBtn";    private const string okLabel = "mainBg/okBtn/okBtnLabel";
    public const string cancel = "mainBg/cancelBtn";
    private const string cancelBtnLabel = "mainBg/cancelBtn/cancelBtnLabel";

    protected override void OnInit()
    {
        Trans.Init(new[] {
            mainBg,
            attentionLabel,
            ok,okLabel,
            cancel,cancelBtnLabel,
            titleLab,});
        InitEvent();
    }

    private void Start()
    {
        Trans[attentionLabel].text = UIUtil.XLAT("ExitConfirmation");
        Trans[okLabel].text = UIUtil.XLAT("Determine");
        Trans[cancelBtnLabel].text = UIUtil.XLAT("Cancel");
        Trans[titleLab].text = UIUtil.XLAT("QuitAlliance", true, true);
    }


    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    //--------------------------------------------------------------------------
    //                                    按钮绑定
    //--------------------------------------------------------------------------
    private void InitEvent()
    {
        // Neither handler closes the popup itself; what follows is left to whoever receives the
        // message.
        Trans[ok].onClick = () =>
        {
            Broadcast(ok);
        };

        Trans[cancel].onClick = () =>
        {
            Broadcast(cancel);
        };
    }
}

//--------------------------------------------------------------------------
//                                     END
//--------------------------------------------------------------------------
