/*
 * Full-screen storage window whose two tabs switch between child StorageWindow views for inventory
 * and equipment. OnInit binds both views, requests all inventory data, and wires the back, close
 * and tab buttons. A tab click hides the current view and shows the chosen one. curWinType then
 * routes highlight updates, while refreshes name their target explicitly.
 */
using UnityEngine;

public class StoreHouseMainWindow : UIFullScreen
{
    private const string leftTab = "TypeToggle/leftTab";
    private const string leftLabel = "TypeToggle/leftTab/leftLabel";
    private const string rightTab = "TypeToggle/rightTab";
    private const string rightLabel = "TypeToggle/rightTab/rightLabel";
    private const string InventoryWnd = "InventoryWnd";
    private const string EquipWnd = "EquipWnd";

    private const string GoBack = "Top/BackButton";
    private const string Close = "Top/CloseButton";

    [HideInInspector]
    public StorageWindow InventoryView;
    [HideInInspector]
    public StorageWindow EquipView;
    private WIN_TYPE curWinType;

    protected override void OnInit()
    {
        Trans.Init(leftTab, rightTab, InventoryWnd, EquipWnd, leftLabel, rightLabel);

        InventoryView = Trans[InventoryWnd].GetComponent<StorageWindow>();
        EquipView = Trans[EquipWnd].GetComponent<StorageWindow>();
        // If either view is missing, the data request and every button binding are skipped.
        if (InventoryView == null || EquipView == null)
        {
            Debuger.LogError("check prefab StoreHouseMainWindow");
            return;
        }
        Singleton<InventoryDataMgr>.Instance.GetAllInventories();

        InitEvent();

    }

    void Start()
    {
       
        SetTitleName("Top/NameLabel", "StorageBin");
        Trans[leftLabel].text = UIUtil.XLAT("Materials");
        Trans[rightLabel].text = UIUtil.XLAT("equip");
      
    }

    public void UpdateHighlights(StorageBlockView sbv)
    {
        if (curWinType == WIN_TYPE.INVENTORY)
        {
            InventoryView.UpdateHighlights(sbv);
        }
        else if (curWinType == WIN_TYPE.EQUIPPING)
        {
            EquipView.UpdateHighlights(sbv);
        }
    }

    public void RefreshData(WIN_TYPE winType)
    {
        if (winType == WIN_TYPE.INVENTORY)
        {
            InventoryView.Refresh();
        }
        else if (winType == WIN_TYPE.EQUIPPING)
        {
            EquipView.Refresh();
        }
    }

    void InitEvent()
    {
        Trans[GoBack].onClick = OnBackBtnClick;
        Trans[Close].onClick = OnCloseBtnClick;

        // Each tab passes its WIN_TYPE as an int, which OnSwitch casts back.
        Trans[leftTab].AddClickEx(OnSwitch, (int)WIN_TYPE.INVENTORY);

        Trans[rightTab].AddClickEx(OnSwitch, (int)WIN_TYPE.EQUIPPING);

    }

    void OnSwitch(object obj,int data)
    {
        WIN_TYPE wintype = (WIN_TYPE)data;
        // Until a tab is clicked, curWinType holds the enum's zero value, so the first switch
        // hides whichever view matches that value.
        OnCloseCurSubWin(curWinType);
        curWinType = wintype;
        OnOpenCurSubWin(curWinType);
    }

    public void OnOpenCurSubWin(WIN_TYPE wintype)
    {
        // Also sets curWinType, so a caller that opens a view directly keeps highlight routing in
        // step.
        curWinType = wintype;
        if (wintype == WIN_TYPE.INVENTORY)
        {
            Trans[InventoryWnd].gameObject.SetActive(true);
        }
        else if (wintype == WIN_TYPE.EQUIPPING)
        {
            Trans[EquipWnd].gameObject.SetActive(true);
        }
    }

    public void OnCloseCurSubWin(WIN_TYPE wintype)
    {
        if (wintype == WIN_TYPE.INVENTORY)
        {
            Trans[InventoryWnd].gameObject.SetActive(false);
        }
        else if (wintype == WIN_TYPE.EQUIPPING)
        {
            Trans[EquipWnd].gameObject.SetActive(false);
        }
    }
    int getBagLineNum()
    {
        // Same row formula as StorageWindow's inventory mode, e.g. 10 items over 4 columns gives 3
        // rows.
        return Mathf.CeilToInt(((float)Singleton<InventoryDataMgr>.Instance.TotalCount) / Singleton<EquipUtl>.Instance.ColNum);
    }

    public void UpdateEquipIcon()
    {
        // Null before OnInit runs, or when the EquipWnd child has no StorageWindow.
        if (null != EquipView)
        {
            EquipView.UpdateEquipingIcon();
        }
    }
}
