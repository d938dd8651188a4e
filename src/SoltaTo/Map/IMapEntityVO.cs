/*
 * Interfaces for map entity data: a tile position, player info, a config type and a world config,
 * plus separate interfaces for owner state and belong-occupy state. Each property can be read and
 * set.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
namespace SoltaTo.Map
{
    public interface IMapEntityVO
    {
        /// <summary>格子坐标</summary>
        UnityEngine.Vector2 TilePosition { get; set; }
        /// <summary>玩家信息</summary>
        BitPlayer PlayerInfo { get; set; }
        /// <summary>配置类型ID</summary>
        Int32 Type { get; set; }
        ///<summary>世界通用配置</summary>
        WorldPB WorldProp { get; set; }
    }
    /// <summary>
    /// This interface is independent of IMapEntityVO, so a class may implement either one or both.
    /// </summary>
    public interface IOwnerStateType
    {
        /// <summary>
        /// 地块属主状态
        /// </summary>
        EntityOwnerStateType OwnerStateType { get; set; }
    }

    /// <summary>
    /// 归属态类型接口
    /// </summary>
    public interface IBelongOccuyState
    {
        BelongOccuyState BelongOccuyStateType { get; set; }
    }
}
