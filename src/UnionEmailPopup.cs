/*
 * Popup of five buttons that choose which union ranks receive a union mail. Each button is bound
 * to SendUnionEmail with a rank value. A click sends a notification asking for the mail write
 * window with that value, then closes this popup. The button texts combine the localized send word
 * with the rank list, in bold.
 */
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System;

public class UnionEmailPopup : UIPopup
{
    private const string TitleLbl = "Top/TitleLbl";
    private const string SendR5 = "Sends/SendR5";
    private const string SendR5Label = "Sends/SendR5/Label";
    private const string SendR54 = "Sends/SendR54";
    private const string SendR54Label = "Sends/SendR54/Label";
    private const string SendR543 = "Sends/SendR543";
    private const string SendR543Label = "Sends/SendR543/Label";
    private const string SendR5432 = "Sends/SendR5432";
    private const string SendR5432Label = "Sends/SendR5432/Label";
    private const string SendAll = "Sends/SendAll";
    private const string SendAllLabel = "Sends/SendAll/Label";

    protected override void OnInit()
    {
        Trans.Init(TitleLbl, SendR5, SendR5Label, SendR54, SendR54Label, SendR543, SendR543Label, SendR5432, SendR5432Label, SendAll, SendAllLabel);
        InitEvent();
        InitLanguage();
    }

    void InitEvent()
    {
        // Each button passes the lowest rank in its label: R5 alone, R4 for R5.R4, down to R1 for
        // send all.
        Trans[SendR5].AddClickEx(SendUnionEmail, (int)UnionRGrade.R5);
        Trans[SendR54].AddClickEx(SendUnionEmail, (int)UnionRGrade.R4);
        Trans[SendR543].AddClickEx(SendUnionEmail, (int)UnionRGrade.R3);
        Trans[SendR5432].AddClickEx(SendUnionEmail, (int)UnionRGrade.R2);
        Trans[SendAll].AddClickEx(SendUnionEmail, (int)UnionRGrade.R1);
    }

    void InitLanguage()
    {
        var trans = Trans;
        trans[TitleLbl].text = UIUtil.XLAT("AllianceMail", true);
        string keyStr = UIUtil.XLAT("Send");
        // E.g. the localized send word, then "R5", wrapped as bold BBCode.
        trans[SendR5].text = UIUtil.GetBoldBBCodeString(string.Format("{0} {1}", keyStr, "R5"));
        trans[SendR54].text = UIUtil.GetBoldBBCodeString(string.Format("{0} {1}", keyStr, "R5.R4"));
        trans[SendR543].text = UIUtil.GetBoldBBCodeString(string.Format("{0} {1}", keyStr, "R5.R4.R3"));
        trans[SendR5432].text = UIUtil.GetBoldBBCodeString(string.Format("{0} {1}", keyStr, "R5.R4.R3.R2"));
        trans[SendAll].text = UIUtil.XLAT("SendAll", true);
    }

    /// <summary>
    /// Data is the rank value bound in InitEvent; the sender object is ignored.
    /// </summary>
    void SendUnionEmail(System.Object obj, int data)
    {
        AppFacade.Instance.SendNotification("ShowUnionMailWriteWindow", data);
        // Closes only after the notification has been sent.
        CloseWindow();
    }

    void CloseWindow()
    {
        Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
    }

    public override void OnPreClose()
    {
        base.OnPreClose();
        Broadcast(PreClose);
    }
}
