/*
 * Full-screen reminder settings window whose eleven rows already exist in the prefab. Start sets
 * the title and gives each row, through its InformItemA component, a notification code from 1000
 * to 11000 in steps of 1000. It then re-lays out the table. Close and back clicks go to the
 * base-class handlers, and OnPreClose broadcasts PreClose.
 */
using UnityEngine;

public class MsgInformSetWindow : UIFullScreen
{
    private const string Table = "bgTex/scrollViewBg/scrollView/Table";
    private const string scrollView = "bgTex/scrollViewBg/scrollView";
    private const string closeBtn = "bgTex/Top/CloseButton";
    private const string NameLabel = "bgTex/Top/NameLabel";
    private const string BackButton = "bgTex/Top/BackButton";

    private const string InformItem = "bgTex/scrollViewBg/scrollView/Table/InformItem";
    private const string InformItem1 = "bgTex/scrollViewBg/scrollView/Table/InformItem1";
    private const string InformItem2 = "bgTex/scrollViewBg/scrollView/Table/InformItem2";
    private const string InformItem3 = "bgTex/scrollViewBg/scrollView/Table/InformItem3";
    private const string InformItem4 = "bgTex/scrollViewBg/scrollView/Table/InformItem4";
    private const string InformItem5 = "bgTex/scrollViewBg/scrollView/Table/InformItem5";
    private const string InformItem6 = "bgTex/scrollViewBg/scrollView/Table/InformItem6";
    private const string InformItem7 = "bgTex/scrollViewBg/scrollView/Table/InformItem7";
    private const string InformItem8 = "bgTex/scrollViewBg/scrollView/Table/InformItem8";
    private const string InformItem9 = "bgTex/scrollViewBg/scrollView/Table/InformItem9";
    private const string InformItem10 = "bgTex/scrollViewBg/scrollView/Table/InformItem10";

    /// <summary>
    /// This is the event name that OnCloseBtn broadcasts.
    /// </summary>
    public const string CLOSE_WND = "close_wnd";
    public MsgInformSetWindow()
    {
    }

    protected override void OnInit()
    {
        Trans.Init(Table, scrollView, closeBtn, NameLabel);
        

        InitEvent();
    }

    void Start()
    {
        SetTitleName(NameLabel, "Reminder");
        UpdateItem();
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtn;

        // This second assignment replaces the first one, so close clicks reach OnCloseBtnClick.
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[BackButton].onClick = OnBackBtnClick;
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    void OnCloseBtn()
    {
        Broadcast(CLOSE_WND);
    }

    void UpdateItem()
    {
        // Each row gets its code by position: InformItem gets 1000, InformItem1 gets 2000, and so
        // on up to InformItem10 with 11000.
        Trans[InformItem].GetComponent<InformItemA>().UpdateView(1000);
        Trans[InformItem1].GetComponent<InformItemA>().UpdateView(2000);
        Trans[InformItem2].GetComponent<InformItemA>().UpdateView(3000);
        Trans[InformItem3].GetComponent<InformItemA>().UpdateView(4000);
        Trans[InformItem4].GetComponent<InformItemA>().UpdateView(5000);
        Trans[InformItem5].GetComponent<InformItemA>().UpdateView(6000);
        Trans[InformItem6].GetComponent<InformItemA>().UpdateView(7000);
        Trans[InformItem7].GetComponent<InformItemA>().UpdateView(8000);
        Trans[InformItem8].GetComponent<InformItemA>().UpdateView(9000);
        Trans[InformItem9].GetComponent<InformItemA>().UpdateView(10000);
        Trans[InformItem10].GetComponent<InformItemA>().UpdateView(11000);
        // The table is repositioned after every row is filled, so the layout uses each row's
        // updated content.
        Trans[Table].table.Reposition();
    }
}
