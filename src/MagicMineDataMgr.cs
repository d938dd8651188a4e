/*
 * Holds the shared state of the magic mine panels in one singleton: the mediator writes the
 * building id, data, panel state and show flags, and the window reads them back. Config numbers
 * are read lazily from ArgsTable, with 0 meaning not yet loaded, so a missing or unparsable value
 * is looked up again on the next access. It also tallies the amounts chosen per resource type, so
 * that GetRemainAmt can cap one type by InvestTopLimit minus the others.
 */
using UnityEngine;
using SoltaTo.PB.Table;
using System;
using SoltaTo.Map;

public class MagicMineDataMgr: Singleton<MagicMineDataMgr>
{
    /// <summary>
    /// 没有激活的 MagicMine windows show 状态
    /// </summary>
    public bool IsShowNoActive
    {
        set;
        get;
    }

    /// <summary>
    /// 激活的面板 windows show 状态
    /// </summary>
    public bool IsShowActive
    {
        set;
        get;
    }

    /// <summary>
    /// 当前建筑ID ， int
    /// </summary>
    public int BuildID
    {
        set;
        get;
    }

    /// <summary>
    /// 建筑物 builds表数据
    /// </summary>
    public WorldPB BuildData
    {
        set;
        get;
    }

    /// <summary>
    /// 注入道具ID
    /// </summary>
    private int powerIntoItemID = 0;
    /// <summary>
    /// 兑换道具ID , int
    /// </summary>
    public int PowerIntoItemID
    {
        set
        {
            powerIntoItemID = value;
        }
        get
        {
            // A missing row returns 0 without caching, and a failed parse stores 0, so in both
            // cases the table lookup is retried on the next read.
            if (0 == powerIntoItemID)
            {
                ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("power_into_item_cfg_id");
                if (null == data)
                {
                    Debuger.LogError("MagicMineDataMgr data is null");
                    return 0;
                }

                int result = 0;
                if (!Int32.TryParse(data.Value,out result))
                {
                    Debuger.LogError("MagicMineDataMgr power_into_item_cfg_id convert fail");
                }
                powerIntoItemID = result;
            }
            return powerIntoItemID;
        }
    }

    /// <summary>
    /// 投资下线
    /// </summary>
    private int investLowerLimit = 0;
    /// <summary>
    /// 投资下线
    /// </summary>
    public int InvestLowerLimit
    {
        set
        {
            investLowerLimit = value;
        }
        get
        {
            if (investLowerLimit == 0)
            {
                ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("investment_limit");
                // TryParse writes straight into the field and sets it to 0 on failure, which
                // leaves the value unloaded for the next read.
                if (!Int32.TryParse(data.Value, out investLowerLimit))
                {
                    Debuger.LogError("MagicMineDataMgr ParseArgs() investment_limit can't convert int!");
                    return 0;
                }
            }
            return investLowerLimit;
        }
    }

    /// <summary>
    /// set 投资上限
    /// </summary>
    public int InvestTopLimit { set; get; }
    /// <summary>
    /// mediator 派送 激活状态
    /// </summary>
    public ActiveInvestState ActivatePanelState { set; get; }
    /// <summary>
    /// 记电界面选中的 食物数量
    /// </summary>
    public int FoodSelectAmt { set; get; }
    /// <summary>
    /// 记电界面选中的 木材数量
    /// </summary>
    public int WoodSelectAmt { set; get; }
    /// <summary>
    /// 记电界面选中的 铁矿数量
    /// </summary>
    public int IronSelectAmt { set; get; }
    /// <summary>
    /// 记电界面选中的 银币数量
    /// </summary>
    public int SilverSelectAmt { set; get; }

    /// <summary>
    /// 获取道具数量
    /// </summary>
    public int PowerIntoItemCount
    {
        get
        {
            // Queried from ServerDataMgr on each read rather than cached, so it follows inventory
            // changes such as the item push the mediator listens for.
            return Singleton<ServerDataMgr>.Instance.GetItemInfoNum(PowerIntoItemID);
        }
    }

    /// <summary>
    /// 驻军激活获得百分比
    /// </summary>
    private int garrisionReturnRate = 0;

    /// <summary>
    /// 驻军激活获得百分比
    /// </summary>
    public int GarrisionReturnRate
    {
        set
        {
            garrisionReturnRate = value;
        }
        get
        {
            // Same lazy pattern as PowerIntoItemID: 0 means unloaded, and a missing row or failed
            // parse leaves it at 0 for a retry.
            if (garrisionReturnRate == 0)
            {
                ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("fund_garrison_reward_rate");
                if (null == data)
                {
                    Debuger.LogError("MagicMineDataMgr garrisionReturnRate data is null");
                    return 0;
                }
                int result = 0;
                if (!Int32.TryParse(data.Value,out result))
                {
                    Debuger.LogError("MagicMineDataMgr fund_garrison_reward_rate convert fail");
                }
                garrisionReturnRate = result;
            }
            return garrisionReturnRate;
        }
    }

    #region public method
    /// <summary>
    /// 清空数据
    /// </summary>
    public void ClearData()
    {
        // Setting the limit to 0 makes the next read fetch it from the table again; InvestTopLimit
        // keeps its value.
        InvestLowerLimit = 0;
        FoodSelectAmt = 0;
        WoodSelectAmt = 0;
        IronSelectAmt = 0;
        SilverSelectAmt = 0;
    }

    /// <summary>
    /// 设置某资源类型 选中的数量 ， 用于记录上次数量记录
    /// </summary>
    /// <param name="type">资源类型</param>
    /// <param name="num">数量</param>
    public void SetCurSelAmt(ItemBaseType type, int num)
    {
        // Types other than the four resources are ignored.
        if(type == ItemBaseType.Food)
        {
            FoodSelectAmt = num;
        }
        else if(type == ItemBaseType.Wood)
        {
            WoodSelectAmt = num;
        }
        else if(type == ItemBaseType.Iron)
        {
            IronSelectAmt = num;
        }
        else if(type == ItemBaseType.Silver)
        {
            SilverSelectAmt = num;
        }
    }

    /// <summary>
    /// 获取剩余可用数量
    /// </summary>
    /// <param name="type">资源类型</param>
    /// <returns>可选数量</returns>
    public int GetRemainAmt(ItemBaseType type)
    {
        // Sums the selections of the other types and subtracts them from InvestTopLimit. For
        // example, with a limit of 1000 and food 200, wood 300, iron 0 and silver 100, asking for
        // Wood gives 1000 - 300 = 700. A type outside the four counts all four selections, and the
        // result can go negative if the others already exceed the limit.
        int amt = 0;

        if (type != ItemBaseType.Food)
        {
            amt += FoodSelectAmt;
        }

        if (type != ItemBaseType.Wood)
        {
            amt += WoodSelectAmt;
        }

        if (type != ItemBaseType.Iron)
        {
            amt += IronSelectAmt;
        }

        if (type != ItemBaseType.Silver)
        {
            amt += SilverSelectAmt;
        }

        return InvestTopLimit - amt;
    }

    /// <summary>
    /// 根据资源类型获取劵的名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetSpriteName(ItemBaseType type)
    {
        if (type == ItemBaseType.Food)
        {
            return "item_food";
        }
        else if (type == ItemBaseType.Wood)
        {
            return "item_wood";
        }
        else if (type == ItemBaseType.Iron)
        {
            return "item_iron";
        }
        else if (type == ItemBaseType.Silver)
        {
            return "item_silver";
        }
        // Any other type has no sprite and returns null.
        return null;
    }

    /// <summary>
    /// 是否是己方
    /// </summary>
    /// <param name="userID">用户ID</param>
    /// <returns> true 是</returns>
    public bool IsSelf(int userID)
    {
        // Compares against the logged-in user id held by UserDataMgr.
        if(userID == Singleton<UserDataMgr>.Instance.UserID)
        {
            return true;
        }
        return false;
    }
    #endregion
}
