/*
 * Mail list window for one category. The list data lives in MailEntryMediator's LoopDataHolder and
 * is drawn through LoopTool, which the mediator drives through RefreshAtBegin and RefreshAtCurPos.
 * A select mode swaps the control panel between its off and on halves and sets a static flag
 * shared by all MailLoopItem instances. Read-all, delete and select-all are passed on to the
 * mediator. Pulling the list 80 or more units past its end shows a loading hint and, on release,
 * broadcasts fetchNew to load more mails.
 */
using UnityEngine;

public class MailEntryWindow : UIFullScreen
{
    const string closeBtn = "Top/CloseButton";
    const string backBtn = "Top/BackButton";
    const string titleSpr = "Top/NameLabel";
    const string scrollView = "scrollViewBg/scrollView";
    const string loadingGo = "loadingGo";
    const string noMailLabel = "noMailLabel";
    const string CtrlPanel = "CtrlPanel";
    const string allReadBtn = "CtrlPanel/off/allReadBtn";
    const string switchModeBox = "CtrlPanel/switchModeBox";
    const string deleteBtn = "CtrlPanel/on/deleteBtn";
    const string allSelectBox = "CtrlPanel/on/allSelectBox";
    const string off = "CtrlPanel/off";
    const string on = "CtrlPanel/on";

    /// <summary>
    /// Fetched from the mediator singleton on every access; the window keeps no copy of the list.
    /// </summary>
    public LoopDataHolder<MailBase>  LDH
    {
        get
        {
            return BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.Ldh;
        }
    }

    bool bSelectMode = false;
    bool bAllSelect = false;
    public LoopTool loopTool;

    UIScrollView mScrollView;
    public const string fetchNew = "fetchNew";


    protected override void OnInit()
    {
        Trans.Init(closeBtn, backBtn, titleSpr, scrollView, loadingGo,noMailLabel,CtrlPanel,allReadBtn, switchModeBox, deleteBtn, allSelectBox,off,on);
        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
        mScrollView = Trans[scrollView].scrollView;
        InitEvent();

    }
    /// <summary>
    /// Starts true so that the first Update where the threshold is not reached hides loadingGo.
    /// </summary>
    bool lastActive = true;
    void Start()
    {
        Trans[noMailLabel].text = UIUtil.XLAT("NoMail_Message");
        Trans[allReadBtn].text = UIUtil.XLAT("MarkReaded");
        Trans[allSelectBox].text = UIUtil.XLAT("All", true, true);
        Trans[loadingGo].text = UIUtil.XLAT("Release_to_get_more");
    }

    void InitEvent()
    {
        Trans[closeBtn].onClick = base.OnCloseBtnClick;
        Trans[backBtn].onClick = base.OnBackBtnClick;
        Trans[allReadBtn].onClick = OnAllRead;
        Trans[switchModeBox].onClick = OnSelectModeSwitch;
        Trans[deleteBtn].onClick = OnDeleteBtn;
        Trans[allSelectBox].onClick = OnAllSelectSwitch;
        Trans[scrollView].scrollView.onDragFinished = OnDragFinished;
    }
   

    void OnAllRead()
    {
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.OnMultiCollect();
    }

    void OnDeleteBtn()
    {
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.OnMultiDelete();
    }

    void OnSelectModeSwitch()
    {
        bSelectMode = !bSelectMode;
        Trans[on].activeSelf = bSelectMode;
        Trans[off].activeSelf = !bSelectMode;
        // The flag is static, so it outlives this window; OnPreClose resets it.
        MailLoopItem.inSelectMode = bSelectMode;
        var itemList = loopTool.GetItemList<MailLoopItem>();
        foreach (var item in itemList)
        {
            item.ShowSelect = bSelectMode;
        }
       
        // Leaving select mode also clears the select-all state, the mediator's selection and the
        // selection marks on the visible items.
        if (!bSelectMode)
        {
            bAllSelect = false;
            Trans[allSelectBox].toggle.value = false;
            BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.SetSelected(false);
            var itemList1 = loopTool.GetItemList<MailLoopItem>();
            for (int i = 0; i < itemList1.Count; i++)
            {
                itemList1[i].SetSelectedState(false);
            }
        }
    }

    void OnAllSelectSwitch()
    {
        bAllSelect = !bAllSelect;
        // The mediator applies the selection to the data, and the loop applies it only to the item
        // objects loopTool currently holds.
        BaseMediator<MailEntryMediator, MailEntryWindow>.Instance.SetSelected(bAllSelect);
        var itemList = loopTool.GetItemList<MailLoopItem>();
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetSelectedState(bAllSelect);
        }
    }

    public override void OnPreClose()
    {
        Broadcast(PreClose);

        // Resets the shared static flag so the next opened list does not start in select mode.
        MailLoopItem.inSelectMode = false;
    }

    void OnDragFinished()
    {
        var bound = mScrollView.bounds;
        // The constrain offset is the shift the panel needs to bring the content back in bounds; a
        // y of -80 or less, for example -95, triggers fetchNew, while -50 does not.
        Vector3 extraVec = mScrollView.panel.CalculateConstrainOffset(bound.min, bound.max);
        if (extraVec.y <= -80)
        {
            Broadcast(fetchNew);
        }
    }

    /// <summary>
    /// The category is mapped to a title key through MailConfig before it is passed to
    /// SetTitleName.
    /// </summary>
    public void SetTitle(int category)
    {
        var name = MailConfig.GetCategoryNameConfig(category);
        SetTitleName(titleSpr, name);
    }

    /// <summary>
    /// Differs from RefreshAtBegin only in calling Refresh instead of Init on loopTool; both show
    /// the no-mail label when the list is empty.
    /// </summary>
    public void RefreshAtCurPos()
    {
        var list = LDH.GetData();
        Trans[noMailLabel].activeSelf = list.Count <= 0;
        if (loopTool != null)
            loopTool.Refresh(list.Count, null);
    }

    public void RefreshAtBegin()
    {
        var list = LDH.GetData();
        Trans[noMailLabel].activeSelf = list.Count <= 0;
        if (loopTool != null)
            loopTool.Init(list.Count, null);
    }

    protected override void OnShow()
    {
        // Each time the window is shown, the mediator refreshes the view.
        MailEntryMediator.Instance.RefreshView();
    }

    void Update()
    {
        var bound = mScrollView.bounds;
        Vector3 extraVec = mScrollView.panel.CalculateConstrainOffset(bound.min, bound.max);
        if (!mScrollView.canMoveHorizontally) extraVec.x = 0;
        // An axis the view cannot scroll is zeroed, so a view that cannot move vertically never
        // shows the loading hint.
        if (!mScrollView.canMoveVertically) extraVec.y = 0;
        SetLoadingFlag(extraVec.y <= -80);
    }

    void SetLoadingFlag(bool flag)
    { 
        // Acts only when the flag changes. loadingGo is reparented under CtrlPanel when that panel
        // is active, otherwise under the window root, and then shown or hidden.
        if (flag != lastActive)
        {
            if (Trans[CtrlPanel].activeSelf)
            {
                Trans[loadingGo].transform.parent = Trans[CtrlPanel].transform;
            }
            else
            {
                Trans[loadingGo].transform.parent = transform;
            }
            Trans[loadingGo].activeSelf = flag;
            lastActive = flag;
        }
    }
}
