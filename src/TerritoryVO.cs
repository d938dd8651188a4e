using UnityEngine;

/// <summary>
/// Links a row in the plan table to the alliance building it places.
/// </summary>
public class TerritoryVO
{
    /// <summary> 规划表中ID </summary>
    public int PlanID { get; set; }

    /// <summary> 联盟建筑建筑ID </summary>
    public int BuildID { get; set; }
}
