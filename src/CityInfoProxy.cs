/*
 * Network proxy for city info that maps CityTotalInfoReq to its response handler, sends that
 * request, and asks HeroProxy for attribute values.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;

public class CityInfoProxy : BaseProxy<CityInfoProxy>
{
    public override void OnRegister()
    {
        base.OnRegister();

        this.AddMapping<CityTotalInfoReq, CityTotalInfoResp>(HandleCityBasicInfoResp);
    }

    public void SendCityBasicInfoReq()
    {
        var req = new CityTotalInfoReq();
        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// Requests five attribute ids, among them the four that UpdatePowerVO reads.
    /// </summary>
    public void QueryNeededAttr()
    {
        List<int> attrIds = new List<int>();
        attrIds.Add(20001);
        attrIds.Add(40001);
        attrIds.Add(40002);
        attrIds.Add(40003);
        attrIds.Add(40004);
        BaseProxy<HeroProxy>.Instance.SendQueryHeroAttrReq(attrIds);
    }

    void HandleCityBasicInfoResp(CityTotalInfoResp resp)
    {
        // A response without produce speeds is logged and dropped entirely, so troops, workers and
        // power are not updated from it either.
        if (resp.produce_speed == null)
        {
            Debuger.LogError("CityInfoProxy HandleCityBasicInfoResp() resp.produce_speed is null!");
            return;
        }

        Singleton<CityInfoDataCenter>.Instance.UpdateCityInfoResp(resp);
    }
}
