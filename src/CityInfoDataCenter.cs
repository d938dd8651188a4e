/*
 * Singleton cache of the city figures that the CityInfo panels display, split into four value
 * objects. UpdateCityInfoResp takes a server CityTotalInfoResp and copies its troop counts and
 * per-resource production speeds. It then re-reads worker counts from ServerDataMgr and power
 * values from LordDataCenter. Finally it broadcasts "update_basic_info_item" so that enabled
 * panels redraw. The worker and power updates can also run on their own, without a response.
 */
using SoltaTo.PB.Proto;
using System.Collections.Generic;


class CityInfoDataCenter : Singleton<CityInfoDataCenter>
{
    public CityInfoProduceVO ProduceVO = new CityInfoProduceVO();

    public CityInfoWorkerVO WorkerVO = new CityInfoWorkerVO();

    public CityInfoPowerVO PowerVO = new CityInfoPowerVO();

    public CityInfoTroopVO TroopVO = new CityInfoTroopVO();

    public void UpdateTroopVO(CityTotalInfoResp resp)
    {
        TroopVO.TotalTroops = resp.soldier_total_num;
        TroopVO.CityTroops = resp.city_soldier_num;
        TroopVO.CityTrap = resp.trap_num;
        TroopVO.CityHurtSoldier = resp.hospital_num;
    }

    /// <summary>
    /// Only the four listed attribute ids are copied; other ids are skipped, and speeds missing
    /// from the list keep their previous values. A null list leaves all four unchanged.
    /// </summary>
    public void UpdateProduceVO(CityTotalInfoResp resp)
    {
        List<AttrKV> data = resp.produce_speed;
        if (data == null)
            return;
        
        for (int i=0; i< data.Count; i++)
        {
            AttrKV ds = data[i];
            switch ((AttrID)ds.id)
            {
                case AttrID.FoodSpeed:
                    ProduceVO.FoodSpeed = ds.value;
                    break;
                case AttrID.WoodSpeed:
                    ProduceVO.WoodSpeed = ds.value;
                    break;
                case AttrID.StoneSpeed:
                    ProduceVO.StoneSpeed = ds.value;
                    break;
                case AttrID.IronSpeed:
                    ProduceVO.IronSpeed = ds.value;
                    break;
            }
        }
    }

    public void UpdateWorkerVO()
    {
        WorkerVO.IdleWorker = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.IdlePeople);
        WorkerVO.ProductionWorker = Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.ProducePeople);
        // Total is derived rather than read: 3 idle and 5 producing give 8.
        WorkerVO.TotalWorker = WorkerVO.IdleWorker + WorkerVO.ProductionWorker;
    }

    /// <summary>
    /// Each attribute id is written straight into its PowerVO field through out, which C# allows
    /// for fields but not properties, hence CityInfoPowerVO uses plain fields.
    /// </summary>
    public void UpdatePowerVO()
    {
        LordDataCenter.Instance.GetHeroAttrByID(40001, out PowerVO.TotalPower);
        LordDataCenter.Instance.GetHeroAttrByID(40002, out PowerVO.BuildPower);
        LordDataCenter.Instance.GetHeroAttrByID(40003, out PowerVO.ResearchPower);
        LordDataCenter.Instance.GetHeroAttrByID(40004, out PowerVO.TroopPower);
    }

    public void UpdateCityInfoResp(CityTotalInfoResp resp)
    {        
        UpdateTroopVO(resp);
        UpdateProduceVO(resp);
        UpdateWorkerVO();
        UpdatePowerVO();

        // Broadcast only after all four objects are updated, so listeners read them as one
        // consistent set.
        Singleton<GlobalEventMgr>.Instance.Broadcast("update_basic_info_item");
    }
}

class CityInfoWorkerVO
{
    public int TotalWorker { get; set; }

    public int IdleWorker { get; set; }

    public int ProductionWorker { get; set; }
}

class CityInfoProduceVO
{
    public int FoodSpeed { get; set; }

    public int WoodSpeed { get; set; }

    public int StoneSpeed { get; set; }

    public int IronSpeed { get; set; }
}

class CityInfoPowerVO
{
    public int TotalPower;

    public int BuildPower;

    public int ResearchPower;

    public int TroopPower;
}

class CityInfoTroopVO
{
    public int TotalTroops { get; set; }

    public int CityTroops { get; set; }

    public int CityTrap { get; set; }

    public int CityHurtSoldier { get; set; }
}
