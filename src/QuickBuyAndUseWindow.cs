/*
 * Popup that lists items to buy or use quickly. OnInit finds the scroll list component. InitData
 * reads the current message body from QuickBuyUseDataMgr.msg for the title and subtitle and hands
 * the item list to the scroll list. msg must be set before InitData is called.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

/// <summary>
/// 快速购买使用窗口 eg. 武照 小喇叭
/// </summary>
public class QuickBuyAndUseWindow : UIPopup
{
    private const string TitleLabel = "Title/Label";
    private const string SubTitleLabel = "subBg/SubTitle";
    private const string EmptyTip = "subBg/EmptyTip";
    private const string ScrollWindow = "ScrollWindow";

    public const string PreClose = "PreClose";

    QuickBuyUseScrollWnd qbusw = null;

    protected override void OnInit()
    {
        Trans.Init(TitleLabel, SubTitleLabel, ScrollWindow, EmptyTip);
        qbusw = Trans[ScrollWindow].GetComponent<QuickBuyUseScrollWnd>();
        // Without the scroll component, an error is logged and InitEvent is not run.
        if (qbusw == null)
        {
            Debuger.LogError("QuickBuyAndUseWindow OnInit GetComponent<QuickBuyUseScrollWnd> failure!");
            return;
        }
        InitEvent();
    }

    void InitEvent()
    {

    }

    void Start()
    { }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }


    public void InitData(List<QuickBuyUseVO> lst)
    {
        QuickBuyMsgBody msg = Singleton<QuickBuyUseDataMgr>.Instance.msg;
        if (msg == null)
        {
            // With no message body, nothing is filled in and the list is not passed on.
            Debuger.LogError("QuickBuyAndUseWindow InitData msg is null!");
            return;
        }

        Trans[TitleLabel].text = msg.title;

        // A null or empty list shows the "ZeroItems" tip. The list is still passed to the scroll
        // list.
        if (lst != null && lst.Count > 0)
        {
            Trans[EmptyTip].activeSelf = false;
        }
        else
        {
            Trans[EmptyTip].activeSelf = true;
            Trans[EmptyTip].text = UIUtil.XLAT("ZeroItems", false, false);
        }

        qbusw.InitData(lst);

        LevelUpVO lvlVo = msg.lvlUpVO;
        // Items without level data show the owned amount in short form. Level-up items show the
        // level and experience, for example "Lv:3 title:450/1000".
        if (lvlVo == null)
        {
            Trans[SubTitleLabel].text = string.Format("{0}{1}: {2}", UIUtil.XLAT("Current", false, false), msg.title, DataUtil.NumberFormatShort(msg.ownNum));
        }
        else 
        {
            Trans[SubTitleLabel].text = string.Format("{0}:{1} {2}:{3}", UIUtil.XLAT("Lv", false, false), lvlVo.curLevel, msg.title,
                string.Format("{0}/{1}", DataUtil.NumberFormat(lvlVo.curExpNum), DataUtil.NumberFormat(lvlVo.curMaxExp)));
        }
        
    }

}
