/*
 * Drives an expandable troop-detail entry: a header with name and total labels, an arrow that
 * toggles a soldier display, and a wrapper widget resized to fit whatever is shown. Data arrives
 * through UpdateSoldiersDetailInfo and is kept in fields so OnArrow can draw it later; the display
 * is drawn at once only if it is already open. After each open, close or data change the wrapper
 * is remeasured, and OnSwitchMore tells listeners after each toggle.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using UnityEngine;
using System;

public class MarchTroopDetailItem : FindNoder
{
    /// <summary>
    /// 文本内容 Label 控件的路径
    /// </summary>
    private const string nameLab = "nameDi/nameLab";
    private const string totalLab = "nameDi/totalLab";
    private const string arrow = "nameDi/arrow";

    private const string displaySoldier = "displaySoldier";

    private UIWidget wrap;
    private TowerDisplaySoldier soldierCmp;

    private bool openFlag;


    /// <summary>
    /// Counts draws made by OnArrow, so only the first expansion after new data draws. Later redraws come through
    /// UpdateSoldiersDetailInfo while the display is open.
    /// </summary>
    private int index = 0;

    private PetInfo petInfo;
    private List<SoldierInfo> list;
    private int pid;


    protected override void OnInit()
    {
        Trans.Init(nameLab, totalLab, displaySoldier, arrow);
        wrap = ComUtil.GetSafeComponent<UIWidget>(gameObject);
        wrap.pivot = UIWidget.Pivot.TopLeft;
        soldierCmp = Trans[displaySoldier].GetComponent<TowerDisplaySoldier>();
        InitEvent();
        // This writes shared state on the SoldierDataMgr singleton, which the troop window also
        // sets according to the march type.
        Singleton<SoldierDataMgr>.Instance.CurLionAttrType = LionAttrType.Battle;

    }

    public void InitEvent()
    {
        Trans[arrow].onClick = OnArrow;
    }

    public event Action OnSwitchMore;

    void OnArrow()
    {
        Debug.LogError("OnArrow====" + openFlag);
        openFlag = !openFlag;
        soldierCmp.gameObject.SetActive(openFlag);
        SetDetailSprState(openFlag);
        // Closing never redraws; reopening redraws only when index was reset because new data
        // arrived while the display was closed.
        if (openFlag && index == 0)
        {
            soldierCmp.Draw(petInfo, list, pid, true);
            index++;
        }
        UpdateWrapWidget();
        
        if(OnSwitchMore != null)
        {
            OnSwitchMore();
        }
    }

    void SetDetailSprState(bool bState)
    {
        // When open, the arrow is turned -90 degrees about z; when closed, the rotation goes back
        // to 0.
        Trans[arrow].transform.eulerAngles = bState ? new Vector3(0, 0, -90) : new Vector3(0, 0, 0);
    }

    void UpdateWrapWidget()
    {
        // The wrapper is itself a widget under this transform, so shrinking it first keeps its old
        // size from holding the measured bounds open and lets the height drop on collapse.
        wrap.height = 2;
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, string.Empty);
        wrap.width = (int)bounds.size.x;
        wrap.height = (int)bounds.size.y;
    }


    internal void UpdateUserName(string userName)
    {
        Trans[nameLab].text = userName;
    }

    internal void UpdateSoldierAmount(string soldierAmount)
    {
        Trans[totalLab].text = soldierAmount;
    }

    internal void UpdateSoldiersDetailInfo(PetInfo lionPetInfo, List<SoldierInfo> _list, int _pid)
    {
        petInfo = lionPetInfo;
        list = _list;
        pid = _pid;

        if (soldierCmp.gameObject.activeSelf)
        {
            soldierCmp.Draw(lionPetInfo, _list, _pid, true);
        }
        else
        {
            index = 0;
        }
        UpdateWrapWidget();
    }
}
