/*
 * Detail-screen model built by MassDataMgr.CreateMassInfoVO from one FightingReport and its
 * opponent side.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;

public class MassInfoVO
{
    public int MassID       { get; set; }
    public MassMarchStateEnum MarchState  { get; set; }
    public string EnemyName { get; set; }
    public Vector2 Pos      { get; set; }
    /// <summary>
    /// 0 when the opponent's world row was missing.
    /// </summary>
    public int CfgID { get; set; }
    public List<TroopInfo> TroopLst { get; set; }
    public int LauncherID { get; set; }
    
    /// <summary>
    /// Progress end time: begin_time plus total_time.
    /// </summary>
    public int TimeStamp { get; set; }
    public int MassPerLimit { get; set; }
    public int MassSoldierLimit { get; set; }
    public Progress ProgressInfo { get; set; }
    public int EnemyCastleID { get; set; }
}
