/*
 * Shared singleton of cost calculations and scene helpers. It converts resources and remaining
 * time into gold-coin costs using values from ArgsTable, reads worker speed multipliers, shows
 * resource icons by castle level, and instantiates the camera and city prefabs. The resource
 * conversions all go through GetExchangeGoldCoin with row names from ExchangeGoldCoinType and
 * return 0 when their rate is missing, unparsable or not positive.
 */
using UnityEngine;
using System;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

/// <summary>
/// 加速工具类
/// </summary>
class Helper : Singleton<Helper>
{
    #region const
    /// <summary>
    /// -1 means no cached value; while a field holds -1 its getter reads the table instead.
    /// </summary>
    private int _workerProductSpeed = -1;       //工人生产提速倍率
    private int _workerTrainSpeed = -1;         //工人训练提速倍率
    #endregion
    /// <summary>
    /// 显示资源
    /// </summary>
    /// <param name="tfFood">The food.</param>
    /// <param name="tfWood">The wood.</param>
    /// <param name="tfIron">The iron.</param>
    /// <param name="tfSilver">The silver.</param>
    public void ShowResByChengBaoLv(UITransform tfFood, UITransform tfWood, UITransform tfIron, UITransform tfSilver)
    {
        // Each icon is active only if the castle level is at least that building's OpnLv: castle
        // level 5 with farm OpnLv 1 shows food, and a quarry OpnLv of 10 hides silver. A missing
        // row logs an error and returns early, leaving later icons unchanged.
        BuildInfo info = Singleton<ServerDataMgr>.Instance.GetBuildInfoByBuildType(BuildType.Castle);
        if (info == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find ChengBao buildinfo");
            return;
        }

        BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(info.config_id);
        if (buildLvPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() buildLvPB is null! " + info.config_id);
            return;
        }

        BuildPB buildPB = TableDataMgr.GetTable<BuildTable>().GetData((int)BuildType.Farm);
        if (buildPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find BuildType NongChang info! ");
            return;
        }
        tfFood.gameObject.SetActive(buildLvPB.lv >= buildPB.OpnLv);

        buildPB = TableDataMgr.GetTable<BuildTable>().GetData((int)BuildType.FaMuChang);
        if (buildPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find BuildType FaMuChang info! ");
            return;
        }
        tfWood.gameObject.SetActive(buildLvPB.lv >= buildPB.OpnLv);

        buildPB = TableDataMgr.GetTable<BuildTable>().GetData((int)BuildType.LianTieChang);
        if (buildPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find BuildType LianTieChang info! ");
            return;
        }
        tfIron.gameObject.SetActive(buildLvPB.lv >= buildPB.OpnLv);

        buildPB = TableDataMgr.GetTable<BuildTable>().GetData((int)BuildType.CaiShiChang);
        if (buildPB == null)
        {
            Debuger.LogError("MainWindow UpdateResStrip() No Find BuildType CaiShiChang info! ");
            return;
        }
        tfSilver.gameObject.SetActive(buildLvPB.lv >= buildPB.OpnLv);
    }
    /// <summary>
    /// 通用计算方式
    /// </summary>
    /// <param name="type"></param>
    /// <param name="typeDesc"></param>
    /// <param name="amt"></param>
    /// <returns></returns>
    public float GetExchangeGoldCoin(string type, string typeDesc, long amt)
    {
        // A negative amount returns 0; an amount of 0 also gives 0 through the division.
        if (amt < 0)
        {
            return 0f;
        }
        ArgsPB arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(type);
        if (arg != null)
        {
            float num;
            if (float.TryParse(arg.Value, out num))
            {
                if (num <= 0)
                {
                    Debuger.LogError("Helper GetExchangeGoldCoin() " + typeDesc + " Args Less than 0! Args: " + num);
                }
                else
                {
                    // Amount divided by the table rate: a rate of 100 with 2500 food gives 25.0
                    // coins. A missing row returns 0 without logging.
                    return (float)amt / num;
                }
            }
            else
            {
                Debuger.LogError("Helper GetExchangeGoldCoin() No " + typeDesc + "Args!");
            }
        }
        return 0f;
    }
    /// <summary>
    /// 粮食转金币
    /// </summary>
    /// <param name="food"></param>
    /// <returns></returns>
    public float GetFoodExchangeGoldCoin(long food)
    {
        return GetExchangeGoldCoin(ExchangeGoldCoinType.FOOD,
                                 ExchangeGoldCoinTypeDesc.FOOD,
                                 food);
    }
    /// <summary>
    /// 木材转金币
    /// </summary>
    /// <param name="wood"></param>
    /// <returns></returns>
    public float GetWoodExchangeGoldCoin(long wood)
    {
        return GetExchangeGoldCoin(ExchangeGoldCoinType.WOOD,
                                ExchangeGoldCoinTypeDesc.WOOD,
                                wood);
    }
    /// <summary>
    /// 精铁转金币
    /// </summary>
    /// <param name="iron"></param>
    /// <returns></returns>
    public float GetIronExchangeGoldCoin(long iron)
    {
        return GetExchangeGoldCoin(ExchangeGoldCoinType.IRON,
                              ExchangeGoldCoinTypeDesc.IRON,
                              iron);
    }
    /// <summary>
    /// 银币转金币
    /// </summary>
    /// <param name="silver"></param>
    /// <returns></returns>
    public float GetSilverExchangeGoldCoin(long silver)
    {
        return GetExchangeGoldCoin(ExchangeGoldCoinType.SILVER,
                             ExchangeGoldCoinTypeDesc.SILVER,
                             silver);
    }
    /// <summary>
    /// 兵力转金币
    /// </summary>
    /// <param name="population"></param>
    /// <returns></returns>
    public float GetPopulationExchangeGoldCoin(long population)
    {
        return GetExchangeGoldCoin(ExchangeGoldCoinType.POPULATION,
                                ExchangeGoldCoinTypeDesc.POPULATION,
                                population);
    }
    /// <summary>
    /// 根据资源类型转金币
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public float GetExchangeGoldCoinByPair(int itemId, long count)
    {
        // Only Food, Wood, Iron and Silver convert; any other id, population included, returns 0.
        ItemBaseType itm = (ItemBaseType)itemId;
        float goldNum = 0f;
        if (itm == ItemBaseType.Food)
        {
            goldNum = GetFoodExchangeGoldCoin(count);
        }
        else if (itm == ItemBaseType.Wood)
        {
            goldNum = GetWoodExchangeGoldCoin(count);
        }
        else if (itm == ItemBaseType.Iron)
        {
            goldNum = GetIronExchangeGoldCoin(count);
        }
        else if (itm == ItemBaseType.Silver)
        {
            goldNum = GetSilverExchangeGoldCoin(count);
        }
        return goldNum;
    }
    /// <summary>
    /// 时间转金币
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public float GetTimeExchangeGoldCoin(long time)
    {
        // All four parameters start at 0. A missing row leaves its value at 0 and still counts as
        // success; only a present but unparsable value makes the method return 0.
        float time_a = 0f;
        float time_b = 0f;
        float time_c = 0f;
        float time_d = 0f;
        bool retBool = true;
        ArgsPB arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(ExchangeGoldCoinType.TIME_ARG_A);
        if (arg != null)
        {
            if (!float.TryParse(arg.Value, out time_a))
            {
                retBool = false;
            }
        }
        arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(ExchangeGoldCoinType.TIME_ARG_B);
        if (arg != null)
        {
            if (!float.TryParse(arg.Value, out time_b))
            {
                retBool = false;
            }
        }
        arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(ExchangeGoldCoinType.TIME_ARG_C);
        if (arg != null)
        {
            if (!float.TryParse(arg.Value, out time_c))
            {
                retBool = false;
            }
        }
        arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(ExchangeGoldCoinType.TIME_ARG_D);
        if (arg != null)
        {
            if (!float.TryParse(arg.Value, out time_d))
            {
                retBool = false;
            }
        }
        if (retBool)
        {
            // cost = t·((a+t)/(b+t·d) − c). With a=100, b=200, c=0, d=1 and t=100 this is
            // 100·(200/300) ≈ 66.67, which the callers round up to 67.
            return ((float)time) * ((time_a + (float)time) / (time_b + ((float)time) * time_d) - time_c);
        }
        else
        {
            Debuger.LogError("Helper GetTimeExchangeGoldCoin() Not Get All 4 Args!");
            return 0f;
        }
    }
    /// <summary>
    /// 根据cd获取所需的金币数量
    /// </summary>
    /// <param name="cd"></param>
    /// <returns></returns>
    public int GetGoldCoinNumByClearDonateCd(int cd)
    {
        int minuteCd = 0;
        // A missing row gives 0. An unparsable value or 0 gives 1; otherwise the cost is cd
        // divided by the value, rounded up: cd 125 with 60 gives 3.
        ArgsPB arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName("clear_donate_cd_per_gold");
        if (arg == null)
        {
            return minuteCd;
        }
        int.TryParse(arg.Value, out minuteCd);
        return minuteCd == 0 ? 1 : Mathf.CeilToInt((float)cd / minuteCd);
    }
    /// <summary>
    /// 获得 工人生产提速倍率
    /// </summary>
    /// <returns></returns>
    public int GetWorkerProductSpeed()
    {
        if (_workerProductSpeed == -1)
            return GetArgs("speed_produce");
        else
            return _workerProductSpeed;
    }
    /// <summary>
    /// 获得 工人训练提速倍率
    /// </summary>
    /// <returns></returns>
    public int GetWorkerTrainSpeed()
    {
        if (_workerTrainSpeed == -1)
            return GetArgs("speed_train");
        else
            return _workerTrainSpeed;
    }
    /// <summary>
    /// 拿到Args 表格中提速的倍率
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetArgs(string name)
    {
        // The value is divided by 100 with integer division, so 250 gives 2 and 199 gives 1; an
        // unparsable value gives 0.
        ArgsPB arg = TableDataMgr.GetTable<ArgsTable>().GetDataByName(name);
        int result;
        if (Int32.TryParse(arg.Value, out result))
            return result / 100;
        else
            return 0;
    }

    public bool InstantiatePrefab(string prefab)
    {
        // Returns false when the load yields null or something other than a GameObject. The new
        // instance is neither kept nor parented here.
        UnityEngine.Object objTemp = Singleton<ResourceMgr>.Instance.Load<UnityEngine.Object>(prefab, LoadType.Resources);
        if (objTemp != null && objTemp is GameObject)
        {
            GameObject goTemp = UnityEngine.Object.Instantiate(objTemp as GameObject) as GameObject;
            if (null == goTemp)
            {
                Debuger.LogError("InstantiatePrefab:" + prefab + " Instantiate error!");
                return false;
            }
            return true;
        }
        Debuger.LogError("InstantiatePrefab:" + prefab + " Load error!");
        return false;
    }

    public bool InstantiateCameraPrefab()
    {
        // A prefab is created only when no scene camera exists; otherwise true is returned at
        // once.
        if (GameCamera.SceneCamera == null)
        {
            return Singleton<Helper>.Instance.InstantiatePrefab("Assets/Resources/Prefabs/Scene/City/Other/Camera");
        }
        return true;
    }

    public bool InstantiateCityPrefab()
    {
        // The city prefab is created only when CityScene.AreaTrans is null, and true is returned
        // whether or not InstantiatePrefab succeeded.
        if (CityScene.AreaTrans == null)
        {
            Singleton<Helper>.Instance.InstantiatePrefab("Assets/Resources/Prefabs/Scene/City/Other/City");
        }
        return true;
    }
}
