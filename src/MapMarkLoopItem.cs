/*
 * Drives one row of the mark list. It reads its mark from MapMarkMgr by row index and shows the
 * type icon, name and coordinates. A row click sends the mark's coordinate to the map and closes
 * the main window. The checkbox writes its state into the holder through MapMarkMgr.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

/// <summary>
/// 收藏列表项
/// </summary>
public class MapMarkLoopItem : LoopItem
{
    public const string SelectBox = "view/selectBox";
    public const string Icon = "view/icon";
    public const string Sender = "view/sender";
    public const string Theme = "view/theme";

    private bool _showSelect;
    // 选中状态是否显示
    public bool ShowSelect
    {
        get { return _showSelect; }
        set 
        {
            _showSelect = value;
            Trans[SelectBox].gameObject.SetActive(value);
        }
    }
    // 是否选中
    public bool BeSelected { get; set; }

    /// <summary>
    /// Recycled rows start hidden and unselected each time they are enabled.
    /// </summary>
    protected override void OnEnable()
    {
        ShowSelect = false;
        BeSelected = false;
    }

    protected override void OnInit()
    {
        base.OnInit();
        Trans.Init(SelectBox, Icon, Sender, Theme);
        InitEvent();
    }

    private void InitEvent()
    {
        UITransEvent.Get(gameObject).onClick = OnItemClick;
        Trans[SelectBox].onClick = OnSelectBtnClick;
    }

    private void OnItemClick()
    {
        MapMarkItemVO vo = Singleton<MapMarkMgr>.Instance.GetDataByIndex(Index);
        if (vo == null)
        {
            return;
        }

        Position pos = vo.Info.position;
        CurrentCoordinateVO _vo = new CurrentCoordinateVO() 
        { 
            X = pos.x, 
            Y = pos.y, 
            IsSimulateClickTile = true
        };
        // The coordinate goes out before the close notification, which MapMarkMainMediator handles
        // by popping the window.
        AppFacade.Instance.SendNotification("TransmitCoordinate", _vo);
        AppFacade.Instance.SendNotification(MapMarkPublic.CloseMapMarkMainWindow);
    }

    private void OnSelectBtnClick()
    {
        // The toggle's current value is copied into the holder entry for this row.
        bool select = Trans[SelectBox].toggle.value;
        Singleton<MapMarkMgr>.Instance.SetSelected(Index, select);
    }

    public void SetSelectedState(bool select)
    {
        Trans[SelectBox].toggle.value = select;
    }

    protected override void InitView(int index)
    {
        MapMarkItemVO itemVO = Singleton<MapMarkMgr>.Instance.GetDataByIndex(Index);
        if (itemVO == null)
        {
            return;
        }
        MapLabel info = itemVO.Info;

        Trans[Icon].spriteName = GetSpriteNameByType(info.type);
        Trans[Sender].text = info.name;
        Trans[Theme].text = FormatPos(info.position);
        Trans[SelectBox].toggle.value = itemVO.IsSelected;
        // The checkbox shows only while the main mediator's multi-select mode is on, so rows built
        // later match the current mode.
        Trans[SelectBox].gameObject.SetActive(Singleton<MapMarkMgr>.Instance.mMapMarkMainMediator.CurCtrlNodeFlag);
    }

    private string GetSpriteNameByType(int type)
    {
        // Types 1, 2 and 3 match the Important, Friend and Enemy tabs; any other type gets an
        // empty sprite name.
        if (type == 1)
        {
            return "SC_Zhongyao";
        }
        else if (type == 2)
        {
            return "SC_Pengyou";
        }
        else if (type == 3)
        {
            return "SC_Diren";
        }
        return string.Empty;
    }

    private string FormatPos(Position pos)
    {
        // The server id is fixed at 0, so position (12, 34) shows as K:0 X:12 Y:34.
        int serverID = 0;
        return string.Format("K:{0} X:{1} Y:{2}", serverID, pos.x, pos.y);
    }
}
