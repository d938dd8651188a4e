/*
 * Collects trade and resource assistance data from the trade table, server data and map helpers.
 * Trade rows with Type 1 are filtered by a castle level, either the player's own or the clicked
 * player's, and become id lists or resource views that hold the owned amount. Getting the clicked
 * player's list also saves that player's name, castle id, level and position. GetResAssistTime
 * then reads the saved position, so that call must come first. Trade tax and the market check read
 * hero attributes and building levels, and report failure through the return value.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using SoltaTo.Map;
using System;

public class TradeDataMgr : Singleton<TradeDataMgr>
{
    /// <summary>
    /// Set only by GetCurrentClickedPlayerTradeList, and they keep their defaults until it
    /// succeeds.
    /// </summary>
    public string AllyPlayerName { get; private set; }
    public int AllyCastleID { get; private set; }
    public int AllyCastleLevel { get; private set; }
    public Vector2 AllyCastlePos { get; private set; }

    public TradeDataMgr() { }

    /// <summary>
    /// returns a list of trade ids
    /// </summary>
    public List<int> GetDefinedAllTradeList()
    {
        List<int> idList = new List<int>();

        TradeTable table = TableDataMgr.GetTable<TradeTable>();
        if (table == null)
        {
            Debuger.LogError("GetDefinedAllTradeList - Could not get table: TradeTable!");
            return null;
        }

        List<TradePB> list = table.GetAllData();
        if (list == null)
        {
            Debuger.LogError("GetDefinedAllTradeList - Could not get data from TradeTable!");
            return null;
        }
        else
        {
            // Keeps rows whose Type is 1, with no level filter, unlike GetTradeListByCasleLv.
            List<TradePB> openTradesList = list.FindAll(x => x.Type == 1);
            if(openTradesList == null) // it has ensured that the table is not null
            {
                Debuger.LogError("GetDefinedAllTradeList - Could not get open trade resources from TradeTable!");
                return null;
            }

            foreach(TradePB trade in openTradesList)
            {
                idList.Add(trade.ID);
            }
            return idList;
        }
    }


    public List<int> GetMyselfTradeList()
    {
        // A value of -1 from MapDataUtil is treated as a failed lookup.
        int myCasleLV = MapDataUtil.GetMyselfCastleLevel();
        if(myCasleLV == -1)
        {
            Debuger.LogError("TradeDataMgr GetMyselfTradeList return null due to error in MapDataUtil.GetMyselfCastleLevel !");
            return null;
        }

        return GetTradeListByCasleLv(myCasleLV);
    }

    public List<int> GetCurrentClickedPlayerTradeList()
    {
        int castleLV = -1;
        int castleID = -1;
        string playerName = string.Empty;
        Vector2 castlePos = Vector2.zero;
        // All four values come back through out parameters, and they are stored only when the call
        // reports success.
        bool getRes = MapDataUtil.GetCurrentClickedPalyerCastle(out castleLV, out castleID, out playerName, out castlePos);
        if (false == getRes)
        {
            Debuger.LogError("GetCurrentClickedTradeList failed !");
            return null;
        }

        // Saved so that later calls such as GetResAssistTime can use the clicked castle.
        AllyCastleLevel = castleLV;
        AllyCastleID = castleID;
        AllyPlayerName = playerName;
        AllyCastlePos = castlePos;

        return GetTradeListByCasleLv(castleLV);
    }

    private List<int> GetTradeListByCasleLv(int casleLv)
    {
        List<int> idList = new List<int>();

        TradeTable table = TableDataMgr.GetTable<TradeTable>();
        if (table == null)
        {
            Debuger.LogError("GetTradeListByCasleLv - Could not get table: TradeTable!");
            return null;
        }

        List<TradePB> list = table.GetAllData();
        if(list == null)
        {
            Debuger.LogError("GetTradeListByCasleLv - Could not get data from TradeTable!");
            return null;
        }
        else
        {
            // Keeps rows at or below the given level. With level 5, rows with LevelLimit 1 through
            // 5 pass and a row with LevelLimit 6 is dropped.
            List<TradePB> openTradesList = list.FindAll(x => x.Type == 1 && x.LevelLimit <= casleLv);
            if(openTradesList == null) // it has ensured that the table is not null
            {
                Debuger.LogError("GetTradeListByCasleLv - Could not get open trade resource from TradeTable!");
                return null;
            }

            foreach(TradePB trade in openTradesList)
            {
                idList.Add(trade.ID);
            }
            return idList;
        }
    }

    /// <summary>
    /// Uses the same filter as GetTradeListByCasleLv, but builds display objects instead of ids.
    /// </summary>
    private List<ResourceAssistVO> GetTradeVOByCasleLv(int casleLv)
    {
        List<ResourceAssistVO> voList = new List<ResourceAssistVO>();

        TradeTable table = TableDataMgr.GetTable<TradeTable>();
        if (table == null)
        {
            Debuger.LogError("GetTradeListByCasleLv - Could not get table: TradeTable!");
            return null;
        }

        List<TradePB> list = table.GetAllData();
        if(list == null)
        {
            Debuger.LogError("GetTradeListByCasleLv - Could not get data from TradeTable!");
            return null;
        }
        else
        {
            List<TradePB> openTradesList = list.FindAll(x => x.Type == 1 && x.LevelLimit <= casleLv);
            if(openTradesList == null) // it has ensured that the table is not null
            {
                Debuger.LogError("GetTradeListByCasleLv - Could not get open trade resource from TradeTable!");
                return null;
            }

            foreach(TradePB trade in openTradesList)
            {
                // The trade ID is cast straight to ItemBaseType to read the owned amount, so each
                // listed trade ID is also used as an item base type.
                int ownRes = ServerDataMgr.Instance.GetItemInfoBaseNum((ItemBaseType)trade.ID);

                ResourceAssistVO vo = new ResourceAssistVO();
                // Stored as a string. The scroll windows parse it back to an int and compare it
                // with the id lists from GetTradeListByCasleLv.
                vo.resType = trade.ID.ToString();
                vo.icon = trade.Icon;
                vo.ownQuantity = ownRes;

                voList.Add(vo);
            }
            return voList;
        }
    }

    public List<ResourceAssistVO> GetMyselfResources()
    {
        int myCasleLV = MapDataUtil.GetMyselfCastleLevel();
        if (myCasleLV == -1)
        {
            Debuger.LogError("TradeDataMgr GetMyselfResources return null due to error in MapDataUtil.GetMyselfCastleLevel !");
            return null;
        }

        return GetTradeVOByCasleLv(myCasleLV);
    }

    public int GetResAssistTime()
    {
        Vector2 allyPos = AllyCastlePos;
        Vector2 mineCastlePos = TileGridDataMgr.Instance.SelfCastlePos;
        // Uses AllyCastlePos, which is still Vector2.zero if no clicked-player lookup has
        // succeeded.
        int time = MapMarchDataCenter.Instance.CalcTransportResourcesTime(mineCastlePos, allyPos);

        return time;
    }

    public bool GetMyTradeTax(out float tax)
    {
        // tax stays -1 whenever the method returns false.
        tax = -1.0f;

        int taxValue = 0;
        int attrId = 20018;
        bool getRes = ServerDataMgr.Instance.GetHeroAttrByID(attrId, out taxValue);
        if(false == getRes)
        {
            Debuger.LogError(string.Format("HandleShowResAssist GetHeroAttrByID does not have key:{0}", attrId));
            return false;
        }

        AttributeTable table = TableDataMgr.GetTable<AttributeTable>();
        if(null == table)
        {
            Debuger.LogError("GetMyTradeTax could not fetch AttributeTable!");
            return false;
        }
        // The attribute's IsPercent flag decides how the raw hero value is scaled.
        AttributePB attrData = table.GetData(attrId);
        if(null == attrData)
        {
            Debuger.LogError(string.Format("GetMyTradeTax fetch NONE data from AttributeTable for id:{0}!", attrId));
            return false;
        }

        // Divides by DefaultConstantsValue.tenThousand when IsPercent is 1, and otherwise uses the
        // raw value unchanged.
        tax = attrData.IsPercent == 1 ? taxValue / DefaultConstantsValue.tenThousand : taxValue / (float)1;
        return true;
    }

    public bool IsOpenMarket()
    {
        // The market counts as open only if it exists and its config resolves to a level of at
        // least 1.
        BuildInfo info = ServerDataMgr.Instance.GetBuildInfoByBuildType(BuildType.Market);
        if (null == info)
        {
            Debuger.LogError("TradeDataMgr OpenMarket GetBuildInfoByBuildType failed to get BuildType.Market infor");
            return false;
        }

        BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(info.config_id);
        if (null == buildLvPB)
        {
            Debuger.LogError("buildLVPB not find---------" + info.config_id);
            return false;
        }

        int currentLevel = buildLvPB.lv;
        return currentLevel >= 1;
    }
}
