/*
 * Holds the garrison data for one castle: a soldier total, its cap, one ReinPlayerForceVO per
 * player who sent troops, and a map from player id to the UI row built for that player.
 * ReinforceInfoWindow fills the row map while building rows, and ReinforceInfoMediator reads it to
 * remove one player by id, so player ids must be unique within the list. Dispose releases each
 * player's troop data and empties both collections.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;

/// <summary>
/// 驻军信息的VO
/// </summary>
public class ReinForceVO : System.IDisposable
{
    List<ReinPlayerForceVO> reinPlayerForces = new List<ReinPlayerForceVO>();
    /// <summary>
    /// Keyed by PlayerId and filled with Dictionary.Add, so a second row for the same id throws.
    /// </summary>
    Dictionary<int,GameObject> itemObjDic = new Dictionary<int,GameObject>();
    public List<ReinPlayerForceVO> ReinPlayerForces { get { return reinPlayerForces; } }

    public int TotalReinForceNum { get; set; }

    public int ReinForceLimit { get; set; }

    public Dictionary<int, GameObject> ItemObjDic { get { return itemObjDic; } }
    public ReinForceVO()
    {
    }

    /// <summary>
    /// infos must not be null; each TroopInfo becomes one entry in the received order, and total is
    /// stored as given rather than summed from the entries.
    /// </summary>
    public ReinForceVO(int total, int limit, List<TroopInfo> infos)
    {
        TotalReinForceNum = total;
        ReinForceLimit = limit;
        for (int i = 0; i < infos.Count; i++)
        {
            reinPlayerForces.Add(new ReinPlayerForceVO(infos[i]));
        }
    }

    public ReinForceVO(DefenseListResp resp):this(resp.defenders_num,resp.defenders_num_max, resp.arrived_info)
    {}

    /// <summary>
    /// Copies only the two counts, so the player list stays empty.
    /// </summary>
    public ReinForceVO(DefenseInfoResp resp)
    {
        TotalReinForceNum = resp.defenders_num;
        ReinForceLimit = resp.defenders_num_max;
    }

    /// <summary>
    /// 清除一个驻军
    /// </summary>
    public int RemoveOnePlayer(int playerId)
    {
        // Returns the new total after subtracting the player's soldiers, e.g. total 300 with a
        // 120-soldier player gives 180; an unknown id logs an error and returns the unchanged
        // total.
        ReinPlayerForceVO rvo = reinPlayerForces.Find(x => x.PlayerId.Equals(playerId));
        if (rvo == null)
        {
            Debuger.LogError("不存在ID为{0}的部队", playerId);
            return TotalReinForceNum;
        }

        // The dictionary entry is dropped but its GameObject is not destroyed here; the mediator
        // destroys the row itself.
        itemObjDic.Remove(playerId);
        TotalReinForceNum -= rvo.TotalSoldierNum;
        reinPlayerForces.Remove(rvo);
        return TotalReinForceNum;
    }

    ~ReinForceVO()
    {
        Dispose();
    }

    void TestData()
    {
        TotalReinForceNum = Random.Range(5, 10);
        for (int i = 0; i < TotalReinForceNum; i++)
        {
            ReinPlayerForceVO rpfvo = new ReinPlayerForceVO();
            rpfvo.PlayerId = 100000+i;
            reinPlayerForces.Add(rpfvo);
        }
    }

    #region IDisposable impletation
    public void Dispose()
    {
        for (int i = 0; i < reinPlayerForces.Count; i++)
        {
            reinPlayerForces[i].Dispose();
        }
        // Clearing the row map makes later lookups by player id fail until new rows are built.
        reinPlayerForces.Clear();
        itemObjDic.Clear();
    }
    #endregion
} 
