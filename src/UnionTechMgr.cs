/*
 * Keeps every alliance tech built from UnionTechTypeTable, keyed by id, and applies server updates
 * to them. Init decodes the table once. Clear wipes the techs, prerequisites and donation window,
 * so the next Init or update rebuilds them, and each Update method calls Init first if needed.
 * Besides lookups by id and tree, it reports which tech is upgrading, which prerequisite is
 * unfinished and whether donating is allowed now. It also checks upgrade requests before passing
 * them to UnionProxy.
 */
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionTechMgr
{
    private bool bInit = false;

    private bool serverCanDonate = true;   // 服务器返回的是否在科技捐献时间内

    private Dictionary<int, UnionTech> teches = new Dictionary<int, UnionTech>();
    private Dictionary<int, List<int>> techDependency = new Dictionary<int, List<int>>();

    /// <summary>
    /// 当前时间段是否允许捐赠
    /// </summary>
    public bool CanDonate
    {
        // Once server time passes DonateEndTime this is always true; before that, the server's
        // flag decides. For example, end 5000 and now 5001 give true even when the flag is false.
        get
        {
            int serverTime = Singleton<TimeDataMgr>.Instance.ServerTime;
            if (serverTime > this.DonateEndTime)
            {
                return true;
            }
            return this.serverCanDonate;
        }
    }
    public int DonateBeginTime { get; private set; }
    public int DonateEndTime { get; private set; }
    public int DonateLimitTime { get; private set; }

    public int RecommendTechId { get; set; }

    public void Init()
    {
        if (!bInit)
        {
            this.Decode();
            this.bInit = true;
        }
    }

    /// <summary>
    /// Resets bInit so the next Init or Update call reads the tables again.
    /// </summary>
    public void Clear()
    {
        teches.Clear();
        this.techDependency.Clear();
        this.serverCanDonate = true;
        this.DonateBeginTime = 0;
        this.DonateEndTime = 0;
        this.DonateLimitTime = 0;
        this.RecommendTechId = 0;

        this.bInit = false;
    }

    void Decode()
    {
        DecodeConfigData();
        this.ReadTechDependency();
    }

    private void DecodeConfigData()
    {
        List<UnionTechTypePB> list = TableDataMgr.GetTable<UnionTechTypeTable>().GetAllData();
        list.ForEach(x =>
        {
            UnionTech tech = new UnionTech(x);
            // If two rows share a TechID, the first one is kept.
            if (!teches.ContainsKey(tech.TechID))
            {
                teches[x.TechID] = tech;
            }
        });

        this.DonateLimitTime = 3600;    // 联盟科技捐赠时间限制固定写死是 1小时
    }

    private void ReadTechDependency()
    {
        var table = TableDataMgr.GetTable<UnionTechTypeTable>();
        if (table == null)
        {
            Debuger.LogError("ReadTechDependency failed to read table:UnionTechTypeTable!");
            return;
        }
        
        // Maps each tech id to the ids of the techs that list it as a child, which are its
        // prerequisites. For example, if tech 5 has ChildNode [7, 8], then 5 is added under 7 and
        // under 8. Ids that no tech lists get no entry. The local teches here is the table's row
        // list, not the field.
        this.techDependency = new Dictionary<int, List<int>>();
        var teches = table.GetAllData();
        foreach (var tech in teches)
        {
            var key = tech.TechID;
            var list = teches.FindAll((x) => { return x.ChildNode.Contains(key); });
            if (list != null && list.Count > 0)
            {
                this.techDependency[key] = new List<int>(); 
                foreach (var unlockTech in list)
                {
                    this.techDependency[key].Add(unlockTech.TechID);
                }
            }
        }
    }

    private List<int> GetTechDependency(int techID)
    {
        if (this.techDependency != null && this.techDependency.ContainsKey(techID))
        {
            return this.techDependency[techID];
        }

        return null;
    }

    // 根据依赖关系查询是否已经被解锁，返回名称
    public string GetLockedDependency(int techID)
    {
        var table = TableDataMgr.GetTable<UnionTechTypeTable>();
        if (table == null)
        {
            Debuger.LogError("GetLockedDependency failed to read table:UnionTechTypeTable!");
            return string.Empty;
        }

        var list = this.GetTechDependency(techID);
        if (list == null || list.Count == 0 || this.teches == null)
        {
            return string.Empty;
        }

        foreach (var key in list)
        {
            // Returns the name of the first prerequisite that has not reached FullLevel.
            // Prerequisites missing from teches are skipped, and an empty string means none is
            // blocking.
            if (this.teches.ContainsKey(key) && this.teches[key].state != UnionTechState.FullLevel)
            {
                var data = table.GetData(key);
                if (data != null)
                {
                    return UIUtil.XLAT(data.NameKey);
                }
            }
        }

        return string.Empty;
    }

    public UnionTech GetTech(int techId)
    {
        if (teches.ContainsKey(techId))
        {
            return teches[techId];
        }
        return null;
    }

    /// <summary>
    /// 按照科技树获得列表
    /// </summary>
    public List<UnionTech> GetTechesByTree(int tree)
    {
        List<UnionTech> list = new List<UnionTech>();

        var iter = teches.GetEnumerator();
        while (iter.MoveNext())
        {
            UnionTech perTech = iter.Current.Value;
            if (perTech.tree == tree)
            {
                list.Add(perTech);
            }
        }

        return list;
    }

    /// <summary>
    /// 当前正在升级的科技id
    /// </summary>
    public int UpgradingTechId
    {
        // Returns the first tech found in InUpgrade, or 0 when none is; SendUpgrade treats 0 as no
        // upgrade running.
        get
        {
            foreach (var item in this.teches)
            {
                UnionTech perTech = item.Value;
                if (perTech.state == UnionTechState.InUpgrade)
                {
                    return perTech.TechID;
                }
            }

            return 0;
        }
    }

    public void UpdateAllTechData(List<UnionTechInfo> techInfos)
    {
        if (!this.bInit)
        {
            this.Init();
        }
        // Stops at the first unknown id: entries before it have been applied, and entries after it
        // are not.
        foreach (var perTech in techInfos)
        {
            if (this.teches.ContainsKey(perTech.tech_id))
            {
                this.teches[perTech.tech_id].UpdateData(perTech);
            }
            else
            {
                Debuger.LogError("tech id not fit!!!");
                return;
            }
        }
    }

    public void UpdateDonateTime(int begin, int end, bool can)
    {
        if (!this.bInit)
        {
            this.Init();
        }
        this.DonateBeginTime = begin;
        this.DonateEndTime = end;
        this.serverCanDonate = can;
    }

    public void UpdateOneTechData(UnionTechInfo techInfo)
    {
        if (!this.bInit)
        {
            this.Init();
        }
        if (techInfo == null)
        {
            Debug.LogError("!!!!");
            return;
        }
        int techId = techInfo.tech_id;
        // An unknown id is ignored without logging.
        if (this.teches.ContainsKey(techId))
        {
            this.teches[techId].UpdateData(techInfo);
        }
    }

    /// <summary>
    /// 科技升级
    /// </summary>
    public void SendUpgrade(int techId)
    {
        UnionTech tech = GetTech(techId);
        if (tech == null)
        {
            Debuger.LogError("techid  error----->" + techId);
            return; 
        }

        // Requests are sent only from the ToUpgrade state, and other states return quietly. A
        // missing permission or another upgrade already in progress shows a toast instead.
        if (tech.state != UnionTechState.ToUpgrade)
        {
            return;
        }
        
        if (!this.HasUPgradePermission())
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Error4"));
            return;
        }
        if (this.UpgradingTechId != 0)
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Only one technology can be upgraded at the same time"));
            return;
        }

        BaseProxy<UnionProxy>.Instance.SendUnionTechLevelUpReq(tech.TechID);
    }

    public bool HasUPgradePermission()
    {
        return Singleton<UnionMemberDataCenter>.Instance.CheckPerms((int)PermissionType.TECHNOLOGY_UPLEVELE);
    }
}
