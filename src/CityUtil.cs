/*
 * Maps a server BuildInfo and the level it reports to a client CityState. It compares against the
 * entity already at that position to spot changes that skipped a timed phase. It also converts a
 * Progress into a TimeInfo and picks the build effect prefab for each build type.
 */
using SoltaTo.PB.Proto;
using SoltaTo.Util;

public class CityUtil {

    /// <summary>
    /// 通过返回数据获取状态
    /// </summary>
    /// <returns></returns>
    public static CityState AnalyticState(BuildInfo infoData, int level) {
        switch (infoData.build_state) {
            case BuildInfo.BuildState.NONE_BUILD_STATE:
                return CheckImmediate(CityState.Normal, infoData, level);
            
            case BuildInfo.BuildState.BUILDING:
                // A reported level of 0 while building means a new construction; any higher level
                // means an upgrade.
                return level == 0 ? CityState.Construct : CityState.Upgrade;
            
            // A total_time of 0 means an instant dismantle. pass_time equal to total_time means it
            // is finished, giving Null: total 60 with pass 60 gives Null, while pass 20 stays
            // Dismantle. With no entity or no progress, the result is Dismantle.
            case BuildInfo.BuildState.DISMANTLING: {
                CityEntity entity = CityMgr.GetEntityByPID(infoData.build_position);
                if (entity != null && infoData.building_progress != null) {
                    if (infoData.building_progress.total_time == 0) {
                        return CityState.DismantleImmediate;
                    }
                    if (infoData.building_progress.total_time == infoData.building_progress.pass_time) {
                        return CityState.Null;
                    }
                }
                return CityState.Dismantle;
            }
            
            case BuildInfo.BuildState.PRODUCING:
                return CheckImmediate(CityState.Product, infoData, level);
            
            case BuildInfo.BuildState.HARVEST:
                return CityState.Harvest;
            
            default:
                return CityState.Normal;
        }
    }

    /// <summary>
    /// If the entity is in Normal or Product and the reported level is above its stored level, the
    /// upgrade happened without a timed phase: stored 4 and reported 5 gives UpgradeImmediate. If
    /// there is no entity yet, level 1 counts as a free construction only after scene
    /// initialisation has finished.
    /// </summary>
    private static CityState CheckImmediate(CityState defaultState, BuildInfo infoData, int level) {
        CityEntity entity = CityMgr.GetEntityByPID(infoData.build_position);
        if (entity != null) {
            // 实体仍旧是常态、升级免费、解锁
            if (entity.EntityVO.State == CityState.Normal || entity.EntityVO.State == CityState.Product) {
                // 等级变化
                if (level > entity.EntityVO.Level) {
                    return CityState.UpgradeImmediate;
                }
            }
        } else {
            // 初始状态免费建造
            if (level == 1 && Singleton<CitySceneController>.Instance.IsSceneEntityInit) {
                return CityState.ConstructImmediate;
            }
        }
        return defaultState;
    }
    
    /// <summary>
    /// 通过返回数据获取时间
    /// </summary>
    /// <returns></returns>
    public static TimeInfo AnalyticTime(Progress progress) {
	    // Returns null when no progress was sent.
	    return progress != null ? new TimeInfo(progress) : null;
    }

    /// <summary>
    /// 建造特效
    /// </summary>
    public static string GetBuildEffect( BuildType type ){
        // Several types share one prefab, and any type not listed falls back to BuildWork05.
        switch (type) {
            case BuildType.Castle:  
                return "Prefabs/Effect/Scene/City/BuildWork01";
            case BuildType.Walls: 
                return "Prefabs/Effect/Scene/City/BuildWork02";
            case BuildType.LionThrone:   
                return "Prefabs/Effect/Scene/City/BuildWork03";
            case BuildType.WonderLand:    
            case BuildType.Prison:   
                return "Prefabs/Effect/Scene/City/BuildWork04";
            case BuildType.MilitaryTent:    
            case BuildType.MedicalTent:    
            case BuildType.GoldMine:    
            case BuildType.SilverMine:    
            case BuildType.IronMine:    
            case BuildType.Sawmill:    
            case BuildType.Farm:  
                return "Prefabs/Effect/Scene/City/BuildWork06";
            default:     
                return "Prefabs/Effect/Scene/City/BuildWork05";
        }
    }
}
