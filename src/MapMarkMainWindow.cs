/*
 * Full-screen list of map marks that turns taps into broadcast events and redraws a recycled
 * scroll list when asked. OnInit registers the child paths, wires the tab, multiselect, select-all
 * and delete buttons, and finds the loop tool; Start then localizes the labels and hides the
 * control panel. Tab taps broadcast switchTab with an index from 0 to 3, and the multiselect and
 * select-all buttons flip private flags and broadcast the new value. RefreshBySwitch, Refresh and
 * ShowSelect are the public ways to redraw the list and the selection UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapMarkMainWindow : UIFullScreen
{
    public LoopTool loopTool;

    public const string closeBtn = "Top/CloseButton";
    public const string backBtn = "Top/BackButton";
    public const string titleSpr = "Top/NameLabel";
    public const string multiselectBtn = "multiselectBtn";

    public const string allTab = "Toggle/tab1";
    public const string importantTab = "Toggle/tab2";
    public const string friendTab = "Toggle/tab3";
    public const string enemyTab = "Toggle/tab4";

    public const string CtrlPanel = "scrollViewBg/CtrlPanel";
    public const string allSelect = "scrollViewBg/CtrlPanel/allSelect";
    public const string deleteBtn = "scrollViewBg/CtrlPanel/deleteBtn";

    public const string switchTab = "switchTab";

    protected override void OnInit()
    {
        // Registers the child paths that InitEvent and Start then look up through Trans.
        Trans.Init(new string[] { closeBtn, backBtn, titleSpr, multiselectBtn, allTab, importantTab, friendTab, enemyTab, CtrlPanel, allSelect, deleteBtn });
        InitEvent();
        // Refresh and RefreshBySwitch skip drawing when loopTool is null.
        loopTool = transform.Find("scrollViewBg/scrollView/loopTool").GetComponent<LoopTool>();
        scroll = transform.Find("scrollViewBg/scrollView").GetComponent<UIScrollView>();
    }

    private void Start()
    {
        SetTitleName(titleSpr, "Mark");
        Trans[allTab].label.text = UIUtil.XLAT("Mark_All", false, false);
        Trans[importantTab].label.text = UIUtil.XLAT("Important", false, false);
        Trans[friendTab].label.text = UIUtil.XLAT("Friend", false, false);
        Trans[enemyTab].label.text = UIUtil.XLAT("Enemy", false, false);
        // The window opens with multi-select off and the control panel hidden.
        SetControlNode(false);
    }

    // 设置操作按钮栏状态
    private void SetControlNode(bool v)
    {
        // Keeps the flag in step with the panel, so the next multiselect tap flips it from this
        // value.
        _multiSelectState = v;
        Trans[CtrlPanel].transform.gameObject.SetActive(v);
    }

    /// <summary>
    /// _allSelectState flips on each select-all tap and is reset to false by ShowSelect and
    /// RefreshBySwitch.
    /// </summary>
    private bool _multiSelectState;
    private bool _allSelectState;

    public override void OnPreClose()
    {
        Broadcast(PreClose);
    }

    private void InitEvent()
    {
        Trans[closeBtn].onClick = OnCloseBtnClick;
        Trans[backBtn].onClick = OnBackBtnClick;
        UITransform[] lessMarkTabs = new UITransform[] { Trans[allTab], Trans[importantTab], Trans[friendTab], Trans[enemyTab] };
        for (int i = 0; i < lessMarkTabs.Length; i++)
        {
            // Copies i so each lambda keeps its own index; a C# for variable is shared across
            // iterations, so without the copy every tab would broadcast 4.
            int tabIndex = i;
            lessMarkTabs[i].onClick = () =>
            {
                Broadcast(switchTab, tabIndex);
            };
            UIUtil.SetToggleLabelGraySwitch(lessMarkTabs[i]);
        }


        Trans[multiselectBtn].onClick = () =>
        {
            _multiSelectState = !_multiSelectState;
            // Sends the state after the flip, so the first tap after Start sends true.
            Broadcast(multiselectBtn, _multiSelectState);
        };

        Trans[allSelect].onClick = () =>
        {
            _allSelectState = !_allSelectState;
            // Sends the state after the flip, so the first tap after a reset sends true.
            Broadcast(allSelect, _allSelectState);
        };

        Trans[deleteBtn].onClick = () =>
        {
            Broadcast(deleteBtn);
        };
    }

    public void ShowSelect(bool show)
    {
        // Resets the flag without broadcasting, so the next select-all tap sends true.
        _allSelectState = false;
        Trans[CtrlPanel].transform.gameObject.SetActive(show);
        // Only items the loop tool holds right now get the new flag.
        List<MapMarkLoopItem> itemList = loopTool.GetItemList<MapMarkLoopItem>();
        foreach (var item in itemList)
        {
            item.ShowSelect = show;
        }
    }

    private UIScrollView scroll;

    public void RefreshBySwitch(List<MapMarkItemVO> list)
    {
        // Tells select-all listeners the selection is cleared before the list is rebuilt, and
        // resets the flag to match.
        Broadcast<bool>(allSelect, false);
        _allSelectState = false;
        if (loopTool != null)
        {
            // Both redraw paths pass only the count; ItemInit gives each item just its index.
            loopTool.Init(list.Count, ItemInit);
        }
    }

    public void Refresh(List<MapMarkItemVO> list)
    {
        if (loopTool != null)
        {
            loopTool.Refresh(list.Count, ItemInit);
        }
    }

    private void ItemInit(LoopItem item, int index)
    {
        item.Init(index);
    }
}
