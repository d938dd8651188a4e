/*
 * Full-screen window that lists city gain entries through a LoopTool, taking the item count from
 * the mediator's LoopDataHolder. OnInit registers the node paths, finds the LoopTool under the
 * scroll view and binds the close and back buttons. Start, OnShow and RefreshView all re-run the
 * same title and list setup. OnPreClose broadcasts PreClose so the mediator drops its listeners.
 */
using SoltaTo.PB.Table;
using System;
using System.Linq;
using UnityEngine;

public class CityGainMainWindow : UIFullScreen
{
    #region 常量
    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";

    public const string scrollView = "scrollViewBg/scrollView";
    #endregion

    public static LoopDataHolder<CityGainVO> dataHolder
    { get { return CityGainMainMediator.Instance.Ldh; } }

    private LoopTool mLoopTool;

    #region 函数
    protected override void OnInit()
    {
        Trans.Init(new string[] { closeBtn, backBtn, titleSpr, scrollView });

        mLoopTool = Trans[scrollView].transform.Find("loopTool").GetComponent<LoopTool>();

        InitEvent();
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void Start()
    {
        SetTitleName(titleSpr, "citygain");
        mLoopTool.Init(dataHolder.GetData().Count, null);
    }

    public void RefreshView(int changeId)
    {
        Start();
    }

    protected override void OnShow()
    {
        Start();
    }
    #endregion
}
