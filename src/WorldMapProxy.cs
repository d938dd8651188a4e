/*
 * Asks the game server for world map info and passes the reply's alliance member, leader and
 * castle positions to WorldMapMgr, which draws their icons.
 */
using UnityEngine;
using SoltaTo.PB.Proto;

public class WorldMapProxy : BaseProxy<WorldMapProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();
        this.AddMapping<WorldMapInfoReq, WorldMapInfoResp>(HandleQueryWorldMapInfoResp);
    }
    /// <summary>
    /// 显示联盟地图信息
    /// </summary>
    public void SendQueryWorldMapInfoReq()
    {
        WorldMapInfoReq req = new WorldMapInfoReq();
        this.SendRequest(req, ConnectType.Game, true);
    }
    private void HandleQueryWorldMapInfoResp(WorldMapInfoResp resp)
    {
        // Needs WorldMapMgr.Instance to exist and UpdateCameraPos to have run, because icon
        // placement reads geometry stored there.
        WorldMapMgr.Instance.UpdatePositionData(resp.unionMember, resp.unionLeader, resp.unionCastle);
    }

}
