/*
 * Carries a target map coordinate and flags between map features; the mark list fills X, Y and
 * IsSimulateClickTile and sends it with the TransmitCoordinate notification.
 */
using UnityEngine;
using SoltaTo.Map;

/// <summary>
/// 数据中心 : 当前坐标
/// </summary>
public class CurrentCoordinateVO
{
    /// <summary>
    /// Kingdom defaults to 1001 and QueueType to -1 when not set.
    /// </summary>
    int m_kingdom = 1001;
    int m_queueType = -1;

    public int X { get; set; }
    public int Y { get; set; }

    public int Kingdom
    { 
        get { return m_kingdom; }
        set { m_kingdom = value; }
    }


    public bool IsSimulateClickTile { get; set; }


    /// <summary>
    /// 是否是邀请迁城
    /// </summary>
    public bool IsInvitedMoveCity { get; set; }


    /// <summary>
    /// 领地
    /// </summary>
    public TerritoryVO TerritoryVO { get; set; }


    public bool IsPlaceEntity { get; set; }


    public int QueueType
    {
        get { return m_queueType; }
        set { m_queueType = value; }
    }
}
