/*
 * Sits between the mark list UI and its data. It owns the LoopDataHolder that list rows read by
 * index and that selection changes write to, and it passes most calls straight through to that
 * holder. Init prepares MapMarkDataCenter, creates the holder and finds the main mediator, and it
 * must run before SetData or GetDataByIndex. Deletion is split: selected positions are sent to the
 * server here, and the cache and list change only when the delete response comes back through
 * MapMarkProxy.
 */
using System.Collections.Generic;
using SoltaTo.PB.Proto;

public class MapMarkMgr : Singleton<MapMarkMgr>, ILDobj<MapMarkItemVO>
{
    private LoopDataHolder<MapMarkItemVO> _ldh;

    private MapMarkMainMediator _MapMarkMainMediator;
    public MapMarkMainMediator mMapMarkMainMediator
    {
        get
        {
            return _MapMarkMainMediator;
        }
        private set
        {
            _MapMarkMainMediator = value;
        }
    }

    public void Init()
    {
        Singleton<MapMarkDataCenter>.Instance.Init();

        // ?? keeps an existing holder and mediator across repeated Init calls, while the data
        // center's lists are rebuilt each time.
        _ldh = _ldh ?? new LoopDataHolder<MapMarkItemVO>();

        _MapMarkMainMediator = _MapMarkMainMediator ?? AppFacade.Instance.RetrieveMediator(MapMarkMainMediator.NAME) as MapMarkMainMediator;
    }

    #region LoopDataHolder

    /// <summary>
    /// LDH
    /// </summary>
    public LoopDataHolder<MapMarkItemVO> Ldh
    {
        get { return _ldh; }
        set { _ldh = value; }
    }

    /// <summary>
    /// 设置item数据的方法
    /// </summary>
    /// <param name="list"></param>
    public void SetData(List<MapMarkItemVO> list)
    {
        _ldh.SetData(list);
    }

    /// <summary>
    /// 通过index获取具体某一个数据vo
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public MapMarkItemVO GetDataByIndex(int index)
    {
        return _ldh.GetDataByIndex(index);
    }

    /// <summary>
    /// 清空所有数据
    /// </summary>
    public void Clear()
    {
        _ldh.Clear();
    }

    /// <summary>
    /// 设置是否选中
    /// </summary>
    /// <param name="index">列表下标</param>
    /// <param name="isSelected">是否选中</param>
    public void SetSelected(int index, bool isSelected)
    {
        _ldh.SetSelected(index, isSelected);
    }

    /// <summary>
    /// 一键设置是否选中
    /// </summary>
    /// <param name="select"></param>
    public void SetSelected(bool select)
    {
        _ldh.SetSelected(select);
    }

    /// <summary>
    /// 获取所有数据
    /// </summary>
    /// <returns></returns>
    public List<MapMarkItemVO> GetData()
    {
        return _ldh.GetData();
    }

    #endregion


    public void DeleteSelectedMails()
    {
        // Collects the position of every item flagged selected in the holder's current list; with
        // nothing selected, the request still goes out with no positions.
        List<Position> posList = new List<Position>();

        List<MapMarkItemVO> dataList = GetData();
        for (int i = 0; i < dataList.Count; i++)
        {
            MapMarkItemVO itemInfo = dataList[i];
            if (itemInfo.IsSelected)
            {
                posList.Add(itemInfo.Info.position);
            }
        }

        BaseProxy<MapMarkProxy>.Instance.SendDeleteMarkReq(posList);
    }


    public void OnPosLabelEVent(Position posData)
    {
        // A null position only logs; otherwise the map gets the coordinate with
        // IsSimulateClickTile set, as a list row click does.
        if (posData != null)
        {
            CurrentCoordinateVO vo = new CurrentCoordinateVO() 
            { 
                X = posData.x, 
                Y = posData.y, 
                IsSimulateClickTile = true
            };
            AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", vo);
        }
        else
        {
            Debuger.Log("地理位置信息缺失？？？？");
        }
    }

}
