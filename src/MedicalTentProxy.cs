/*
 * Keeps the hospital's wounded-soldier state and exchanges the related messages with the game
 * server. DicHurtSoldier maps each soldier ID to a MedicalTentItemValue with its wounded count,
 * its selected count and its per-unit costs, and the Get methods sum these over all entries for
 * the window. OnRegister pairs each request type with a handler. Most handlers turn their response
 * into an AppFacade notification, and none of them modifies the dictionary. The Send methods build
 * requests either from the current selection or from their arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class MedicalTentProxy : BaseProxy<MedicalTentProxy>
{

    #region Public_Filed

    public int BuildID
    {
        get
        {
            return buildID;
        }
        set
        {
            buildID = value;
        }

    }

    public int BuildLv
    {
        get
        {
            return buildLv;
        }
        set
        {
            buildLv = value;
        }
    }

    //解锁士兵等级
    public int UnlockSoldierLv
    {
        get;
        set;
    }

    //治疗中士兵
    public Dictionary<int, MedicalTentItemValue> DicHurtSoldier
    {
        get
        {
            return dicHurtSoldier;
        }

        set
        {
            dicHurtSoldier = value;
        }
    }

    #endregion

    /// <summary>
    /// Mode of the most recent heal request, read by HandleHealSoldierResp to decide whether to
    /// show the instant-heal toast.
    /// </summary>
    private bool bIsAtOnce;
    /// <summary>
    /// Sent as build_id in both heal requests; starts at 79 until BuildID is set.
    /// </summary>
    private int buildID = 79;
    private int buildLv = 1;
    private Dictionary<int, MedicalTentItemValue> dicHurtSoldier = new Dictionary<int, MedicalTentItemValue>();

    #region Public_Func

    public override void OnRegister()
    {
        base.OnRegister();
        // Routes each response type to the handler that reads it.
        AddMapping<HospitalSoldierReq, HospitalSoldierResp>(HandleQueryHurtSoldierResp);
        AddMapping<HealSoldierReq, HealSoldierResp>(HandleHealSoldierResp);
        AddMapping<HealSoldierAtOnceReq, HealSoldierAtOnceResp>(HandleGoldCoinResp);
        AddMapping<DemobilizedSoldiersReq, DemobilizedSoldiersResp>(HandleFireSoldierResp);
        AddMapping<UseItemofSpeedUpHealingSolidersReq, UseItemofSpeedUpHealingSolidersResp>(HandlePropAcceHealResp);

    }

    //是否至少选择一个士兵
    public bool IsSelectAtLeastOne()
    {
        // Any nonzero SelectNum counts; the loop stops at the first one, and an empty dictionary
        // gives false.
        bool bIs = false;
        foreach (var kv in DicHurtSoldier)
        {
            if (kv.Value.SelectNum != 0)
            {
                bIs = true;
                break;
            }
        }
        return bIs;
    }

    //获取消耗时间总和
    public int GetConTotalTime()
    {
        // Unscaled time is per-unit time multiplied by the selected count, summed over all types.
        float noAttTime = 0.0f;
        foreach (var kv in DicHurtSoldier)
        {
            noAttTime += kv.Value.HealConTime * kv.Value.SelectNum;
        }

        //查找血量加速属性
        int hpAccValue = 0;
        Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(20009, out hpAccValue);

        // The sum is scaled by tenThousand over tenThousand plus the attribute value, so a larger
        // attribute gives a shorter time, and the result is rounded up to whole seconds.
        return Mathf.CeilToInt(DefaultConstantsValue.tenThousand / (DefaultConstantsValue.tenThousand + hpAccValue) * noAttTime);
    }

    //获取总消耗量(返回某士兵单个缺少的总消耗)
    public bool GetCureItemNum(int soldierID, out int conFood, out int conWood, out int conIron, out int conSilver)
    {
        // All four outputs start at 0, so a resource absent from the table, or a false return,
        // leaves that output at 0.
        conFood = 0;
        conWood = 0;
        conIron = 0;
        conSilver = 0;

        int upHealingValue;
        // A missing attribute 20053 counts as 0, which makes the factor exactly 1.
        bool isGet = Singleton<ServerDataMgr>.Instance.GetHeroAttrByID(20053, out upHealingValue);
        if (!isGet)
        {
            upHealingValue = 0;
        }

        // Example: an attribute value of 2000 gives 12000 / 10000 = 1.2, so a table count of 50
        // becomes 60; the int cast then truncates any fraction.
        var dot10000 = (float)(10000 + upHealingValue) / 10000;

        SoldierPB soldierInfo = TableDataMgr.GetTable<SoldierTable>().GetData(soldierID);
        if (soldierInfo == null)
        {
            Debuger.LogError("MedicalTentProxy GetCureItemNum() soldierinfo is null! " + soldierID);
            return false;
        }
        if (soldierInfo.CureNeedItem == null)
        {
            Debuger.LogError("MedicalTentProxy GetCureItemNum() DrillNeedItem is null! " + soldierID);
            return false;
        }
        if (soldierInfo.CureNeedItem.Items == null)
        {
            Debuger.LogError("MedicalTentProxy GetCureItemNum() items is null! " + soldierID);
            return false;
        }

        for (int i = 0; i < soldierInfo.CureNeedItem.Items.Count; i++)
        {
            // Only the four resource IDs are read and other item IDs are ignored; a repeated ID
            // overwrites the earlier value.
            switch (soldierInfo.CureNeedItem.Items[i].ItemID)
            {
                case (int)ItemBaseType.Food:
                    conFood = (int)(soldierInfo.CureNeedItem.Items[i].Count * dot10000);
                    break;
                case (int)ItemBaseType.Wood:
                    conWood = (int)(soldierInfo.CureNeedItem.Items[i].Count * dot10000);
                    break;
                case (int)ItemBaseType.Iron:
                    conIron = (int)(soldierInfo.CureNeedItem.Items[i].Count * dot10000);
                    break;
                case (int)ItemBaseType.Silver:
                    conSilver = (int)(soldierInfo.CureNeedItem.Items[i].Count * dot10000);
                    break;
            }
        }
        return true;
    }

    //获取需要的食物总数
    public long GetConTotalFood()
    {
        long cFood = 0;
        foreach (KeyValuePair<int, MedicalTentItemValue> kv in DicHurtSoldier)
        {
            // Per-unit food cost times selected count, summed; an empty dictionary or no selection
            // gives 0. The wood, iron and silver totals below follow the same pattern.
            cFood += kv.Value.HealConFood * kv.Value.SelectNum;
        }
        return cFood;
    }

    public long GetConTotalWood()
    {
        long cWood = 0;
        foreach (KeyValuePair<int, MedicalTentItemValue> kv in DicHurtSoldier)
        {
            cWood += kv.Value.HealConWood * kv.Value.SelectNum;
        }
        return cWood;

    }

    public long GetConTotalIron()
    {
        long cIron = 0;
        foreach (KeyValuePair<int, MedicalTentItemValue> kv in DicHurtSoldier)
        {
            cIron += kv.Value.HealConIron * kv.Value.SelectNum;
        }
        return cIron;

    }

    public long GetConTotalSilver()
    {
        long cSilver = 0;
        foreach (KeyValuePair<int, MedicalTentItemValue> kv in DicHurtSoldier)
        {
            cSilver += kv.Value.HealconSilver * kv.Value.SelectNum;
        }
        return cSilver;
    }

    //获取总数量
    public long GetTotalNum()
    {
        long total = 0;
        foreach (var kv in DicHurtSoldier)
        {
            // Counts every wounded soldier regardless of selection; the window shows this figure
            // against the capacity and uses it for the no-wounded label.
            total += kv.Value.TotolNum;
        }
        return total;
    }

    //获取已选择总数量
    public long GetSelectTotalNum()
    {
        long sTotal = 0;
        foreach (var kv in DicHurtSoldier)
        {
            // This sum is what both heal buttons check against the capacity.
            sTotal += kv.Value.SelectNum;
        }
        return sTotal;
    }

    public void SendHealSoldierAtOnceReq()
    {
        // Adds only types with a nonzero selection, marked HOSPITAL; it differs from
        // SendHealSoldierReq only in setting isAtOnce and bIsAtOnce to true.
        HealSoldierReq req = new HealSoldierReq();
        foreach (var kv in dicHurtSoldier)
        {
            if (kv.Value.SelectNum != 0)
            {
                SoldierInfo info = new SoldierInfo();
                info.cfg_id = kv.Key;
                info.num = kv.Value.SelectNum;
                info.soldier_state = SoldierInfo.Soldier_State.HOSPITAL;
                req.InHospitalSoldires.Add(info);
            }
        }
        req.build_id = buildID;
        req.isAtOnce = true;
        // Every heal send overwrites this flag, so the response handler reads the mode of
        // whichever heal request was sent last.
        bIsAtOnce = true;
        this.SendRequest(req, ConnectType.Game, true);
    }

    //发送治疗请求
    public void SendHealSoldierReq()
    {
        HealSoldierReq req = new HealSoldierReq();
        foreach (var kv in dicHurtSoldier)
        {

            if (kv.Value.SelectNum != 0)
            {
                SoldierInfo info = new SoldierInfo();
                info.cfg_id = kv.Key;
                info.num = kv.Value.SelectNum;
                info.soldier_state = SoldierInfo.Soldier_State.HOSPITAL;
                req.InHospitalSoldires.Add(info);
            }
        }
        req.build_id = buildID;
        req.isAtOnce = false;
        bIsAtOnce = false;
        this.SendRequest(req, ConnectType.Game, true);

    }

    void HandleHealSoldierResp(HealSoldierResp resp)
    {
        // Only an instant heal shows the WoundedText3 toast; both kinds send
        // heal_hurt_solider_resp.
        if (bIsAtOnce)
        {
            Singleton<UIMgr>.Instance.Toast(LocalizationMgr.GetLanguage("WoundedText3"));
        }
        AppFacade.Instance.SendNotification("heal_hurt_solider_resp");
    }

    #endregion

    #region QureyHurtSoldier

    //请求治疗中士兵
    public void SendQueryHurtSoldierReq()
    {
        HospitalSoldierReq req = new HospitalSoldierReq();
        this.SendRequest(req, ConnectType.Game, true);
    }

    void HandleQueryHurtSoldierResp(HospitalSoldierResp resp)
    {
        // A response without a soldier list produces no notification.
        if(resp.hospital_soldiers == null)
        {
            return ;
        }
        // Packs the capacity and the soldier list into the VO type that InitWindow takes.
        MedicalTentVO vo = new MedicalTentVO();
        vo.TopLimt = resp.hospital_people_max;
        vo.listSoldierInfo = resp.hospital_soldiers;

        AppFacade.Instance.SendNotification("query_hurt_soldier_resp", vo);

    }
    #endregion

    #region FireSoldier

    //发送解雇请求
    public void SendFireSoldierReq(int soldierID, int selectNum)
    {
        // Demobilizes one soldier type with the given count, marked as coming from the hospital.
        DemobilizedSoldiersReq req = new DemobilizedSoldiersReq();

        SoldierInfo info = new SoldierInfo();
        info.cfg_id = soldierID;
        info.num = selectNum;
        info.soldier_state = SoldierInfo.Soldier_State.HOSPITAL;

        req.soldierInfo.Add(info);
        this.SendRequest(req, ConnectType.Game, true);
    }

    void HandleFireSoldierResp(DemobilizedSoldiersResp resp)
    {

    }

    #endregion

    #region UseGoldCoinAccelerHeal

    //使用小金币加速
    public void SendGoldCoinAcceHealReq(int serverID)
    {
        // The serverID argument is sent as build_id.
        HealSoldierAtOnceReq req = new HealSoldierAtOnceReq();
        req.build_id = serverID;
        this.SendRequest(req, ConnectType.Game, true);
    }


    void HandleGoldCoinResp(HealSoldierAtOnceResp resp)
    {
        //发送通知
        AppFacade.Instance.SendNotification("gold_coin_acce_resp");
    }

    #endregion

    #region UseTimesAccelerHeal

    //使用次数道具加速
    public void SendPropAcceHealReq(int serverID, int itemID, int num)
    {
        // Sends one item entry with the given item ID and count, with serverID as build_id.
        UseItemofSpeedUpHealingSolidersReq req = new UseItemofSpeedUpHealingSolidersReq();
        req.build_id = serverID;
        ItemsField item = new ItemsField();
        item.item_id = itemID;
        item.count = num;
        req.iteminfo.Add(item);

        this.SendRequest(req, ConnectType.Game, true);
    }

    void HandlePropAcceHealResp(UseItemofSpeedUpHealingSolidersResp resp)
    {
        //发送道具加速响应
        AppFacade.Instance.SendNotification("prop_acce_resp");

    }

    #endregion

}


//治疗中士兵(某个type)
public class MedicalTentItemValue
{
    /// <summary>
    /// TotolNum is how many of this type are wounded and SelectNum how many are chosen; the HealCon
    /// fields are per-unit costs that the proxy multiplies by SelectNum.
    /// </summary>
    public int Type;
    public int Lv;
    public int TotolNum;
    public int SelectNum;
    public string Name;
    public string IconName;
    public int HealConFood;
    public int HealConWood;
    public int HealConIron;
    public int HealconSilver;
    public float HealConTime;

}

//通知 Resp 数据结构
//query_hurt_soldier_resp
public class MedicalTentVO
{
    /// <summary>
    /// Payload of the query_hurt_soldier_resp notification built in HandleQueryHurtSoldierResp.
    /// </summary>
    public int TopLimt
    {
        get;
        set;
    }//治疗容量(当前Spiritual等级治疗的总容量)
    public List<SoldierInfo> listSoldierInfo
    {
        get;
        set;
    }//治疗中的士兵信息
}
