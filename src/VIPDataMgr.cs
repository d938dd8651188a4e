/*
 * Keeps the player's VIP level and points in a single VIPInfo. The constructor creates it, and
 * three update overloads, one for each server message type, overwrite it in place.
 */
using SoltaTo.PB;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class VIPDataMgr : Singleton<VIPDataMgr>
{
    public VIPDataMgr()
    {
        VipInfo = new VIPInfo();
    }

    public VIPInfo VipInfo { get; set; }
    
    /// <summary>
    /// Set by VipMediator when it sends a query, so the next data update opens the VIP window.
    /// </summary>
    public bool isOpenVipWindow { get; set; }

    public void UpdateVipInfo(RoleVipInfo info)
    {
        VipInfo.level = info.vip;
        VipInfo.point = info.vip_point;
    }

    public void UpdateVipInfo(QueryVipResp info)
    {
        VipInfo.level = info.vip_level;
        VipInfo.point = info.vip_point;
    }

    public void UpdateVipInfo(VipInfoPush info)
    {
        VipInfo.level = info.vip_level;
        VipInfo.point = info.vip_point;
    }
}

/// <summary>
/// VIP数据
/// </summary>
public class VIPInfo
{
    public VIPInfo()
    {
    }
    public int level { get; set; }
    public int point { get; set; }
}
