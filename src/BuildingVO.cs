/*
 * Plain data holder for one building: IDs, level, type, placement slot, world position and current
 * operation state.
 */
using UnityEngine;

public class BuildingVO
{
    public BuildingVO() { }

    public int buildID { get; set; }

    public int configID { get; set; }

    public int buildLv { get; set; }

    public int buildType { get; set; }

    public int positionID { get; set; }

    public Vector3 position { get; set; }

    public BuildOperationType state { get; set; }
}
