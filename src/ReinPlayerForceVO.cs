/*
 * Describes one player's troops in a garrison: soldiers grouped in a TroopsInfo, player id, name,
 * union short name and a pet. The TroopInfo constructor chains into the five-argument one, which
 * also sets IsShow from the current scene and IsSelf by comparing the id with the logged-in user.
 * TotalSoldierNum reads through TroopsInfo and is 0 when no troops are set, and ReinForceVO relies
 * on this value when it subtracts a removed player from its total.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.Map;
using SoltaTo.PB.Proto;

/// <summary>
/// 每个玩家的驻军部队信息
/// </summary>
public class ReinPlayerForceVO : System.IDisposable
{
    public TroopsInfo ReinTroopsInfo { get; set; }
    public string PlayerName { get; set; }

    public string PlayerUnionShortName { get; set; }

    public int TotalTime { get; set; }

    public int PlayerId { get; set; }

    public bool IsSelf { get; set; }

    public bool IsShow { get; set; }

    /// <summary>
    /// 狮子
    /// </summary>
    public PetInfo lionInfo { get; set; }
    
    public int TotalSoldierNum
    {
        get 
        {
           if(ReinTroopsInfo == null)
           {
               return 0;
           }
           return ReinTroopsInfo.TotalMarchSoldiersNum;
        }
    }

    public ReinPlayerForceVO()
    {
    }

    /// <summary>
    /// A null pinfo gives id 0 and a null name and union, and the entry is still built; the error
    /// is logged only afterwards because the chained constructor runs first.
    /// </summary>
    public ReinPlayerForceVO(TroopInfo info)
        : this(info.soldiers, info.pinfo != null ? info.pinfo.id : 0, info.pinfo != null ? info.pinfo.name : null, info.pinfo != null ? info.pinfo.union_name : null, info.petinfo)
    {
        if (info.pinfo == null)
        {
            Debuger.LogError("TroopInfo : info.pinfo is null");
            return;
        }
    }

    public ReinPlayerForceVO(List<SoldierInfo> infos, int playerId, string playerName, string unionShortName, PetInfo pet)
    {
        PlayerId = playerId;
        PlayerName = playerName;
        // A null union name is stored as an empty string, so the property is never null after this
        // constructor.
        PlayerUnionShortName = unionShortName ?? string.Empty;
        ReinTroopsInfo = new TroopsInfo(infos);
        lionInfo = pet;
        SetIsShow();
    }

    /// <summary>
    /// In a scene that is neither Map nor City, IsShow keeps its earlier value, which is false for
    /// a new object.
    /// </summary>
    void SetIsShow()
    {
        if (SceneMgr.Instance.CurrSceneType == SceneType.Map)
        {
            IsShow = false;
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.City)
        {
            IsShow = true;
        }

        if (PlayerId == UserDataMgr.Instance.UserID)
        {
            IsSelf = true;
        }
        else
        {
            IsSelf = false;
        }
    }

    ~ReinPlayerForceVO()
    {
        Dispose();
    }

    void TestData()
    {
        List<SoldierInfo> infoList = new List<SoldierInfo>();
        
        for(int i = 0 ; i < Random.Range(1,6) ; i++)
        {
            SoldierInfo info = new SoldierInfo();
            info.id = 50000 + i;
            info.cfg_id = 2010001 + i;
            info.num = 20;
            info.soldier_state = SoldierInfo.Soldier_State.FLAG;

            infoList.Add(info);
        }

        ReinTroopsInfo = new TroopsInfo(infoList);

        PlayerName = "12345";
        TotalTime = 100;
    }

    #region IDisposable impletation
    /// <summary>
    /// Only the troop data is released; the name, pet and flags are left as they are.
    /// </summary>
    public void Dispose()
    {
        if (ReinTroopsInfo != null)
        {
            ReinTroopsInfo.Dispose();
        }
    }
    #endregion
}
