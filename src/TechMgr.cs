/*
 * Central store of the tech data, built from the TechTypeTable configuration and updated with
 * TechInfo from the server. It also answers questions about the university building. Init must run
 * before GetTech or GetTechesByTree can find anything, because Decode fills the teches dictionary.
 * GetResearchingInfo reads the current research straight from the university build info on each
 * call. The tree id list and the tree description list are fixed, parallel lists that the tech
 * windows use for the ring order and the tree names.
 */
using System;
using System.Collections.Generic;
using SoltaTo.PB.Proto;


public class TechMgr:Singleton<TechMgr>
{
    //配置文件中的树顺序
    public List<int> CfgTreeList = new List<int>()
    {
        3,2,4,5,6,
    };

    public List<string> CfgTreeDescList = new List<string>()
    {
        "Resources",
        "Development",
        "Defense",
        "Military",
        "Medical",
    };

    //技能实体类映射, key 技能ID
    private Dictionary<int, Tech> teches = new Dictionary<int, Tech>();

    private bool bInit;
    public TechMgr() : base()
    {

    }

    public void Init()
    {
        // Guarded by bInit, so repeated calls decode the table only once.
        if (!bInit)
        {
            Decode();
            bInit = true;
        }
    }

    private void Decode()
    {
        var techeses = SoltaTo.PB.Table.TableDataMgr.GetTable<SoltaTo.PB.Table.TechTypeTable>().GetAllData();
        techeses.ForEach(techs =>
        {
            Tech t = new Tech(techs);
            // When TechIDs repeat in the table, only the first entry is kept.
            if (!teches.ContainsKey(t.TechID))
            {
                teches[techs.TechID] = t;
            }
        });
    }

    //获取大学ID，用于科技的相关操作
    //该函数用来统一科技操作， 暂时使用游戏的第一个大学ID
    public int GetResearBuildId()
    {
        //获取大学建筑的id
        var info = ServerDataMgr.Instance.GetBuildInfoByBuildType(BuildType.University);
        if (info == null)
        {
            // Returns 0 when no university exists. Every request sent by TechProxy then carries
            // build id 0.
            return 0;
        }
        return info.id;
    }

    public void GetResearchingInfo(out int researchId, out Progress workProgress)
    {
        var info = ServerDataMgr.Instance.GetBuildInfoByBuildType(BuildType.University);
        if (info == null)
        {
            researchId = 0;
            workProgress = null;
            return;
        }
        // Research counts only while the university is in the PRODUCING state. Otherwise both
        // outputs are reset, as in the case with no building.
        if (info.build_state != BuildInfo.BuildState.PRODUCING)
        {
            researchId = 0;
            workProgress = null;
            return;
        }

        // The produce_cfg_id of the building is used as the tech id being researched.
        researchId = info.produce_cfg_id;
        workProgress = info.working_progress;
    }

    //根据树id,获取树的名称
    public string GetTreeName(int treeId)
    {
        int index = 0;
        for (int i = 0; i < CfgTreeList.Count; ++i)
        {
            if (CfgTreeList[i] == treeId)
            {
                index = i;
                break;
            }
        }
        // An unknown tree id leaves the index at 0, so it gets the first description, the
        // translation of "Resources".
        return UIUtil.XLAT(CfgTreeDescList[index]);
    }

    public string GetTreeIcon(int treeId)
    {
        // Icon sprite names are built from the id, for example tree 3 gives "tech_tree_icon_3".
        return "tech_tree_icon_" + treeId;
    }

    //进度树中可激活的树id
    public List<int> GetActiveTrees()
    {
        // A new list is built on every call. Tree 6 is in CfgTreeList but not here, so its slot is
        // drawn gray and locked.
        List<int> trees = new List<int>()
        {
            3,
            2,
            4,
            5,
        };
        return trees;
    }

    public bool IsTreeActive(int tree)
    {
        List<int> trees = GetActiveTrees();
        return trees.Contains(tree);    
    }

    public Tech GetTech(int techId)
    {
        if (teches.ContainsKey(techId))
        {
            return teches[techId];
        }
        Debuger.LogError("tech not find---->" + techId);
        return null;
    }

    //获取树Id为某个值的所有技能
    public List<Tech> GetTechesByTree(int tree)
    {
        List<Tech> ret = new List<Tech>();
        // Scans every tech. The result follows the dictionary's enumeration order, not the order
        // of the tech ids.
        var itr = teches.GetEnumerator();
        while (itr.MoveNext())
        {
            var tech = itr.Current.Value;
            if (tech.tree == tree)
            {
                ret.Add(tech);
            }
        }
        return ret;
    }

    //获取正在进行的科技ID
    public int ResearchingTechId
    {
        get
        {
            int id = 0;
            Progress workProgress = null;
            GetResearchingInfo(out id, out workProgress);
            return id;
        }
    }

    public void UpdateTechesData(List<TechInfo> techInfos)
    {
        foreach (var ti in techInfos)
        {
            if (teches.ContainsKey(ti.tech_id))
            {
                var tech = teches[ti.tech_id];
                tech.UpdateData(ti);
            }
            else
            {
                // Stops at the first unknown id, so any entries after it in the list are not
                // applied.
                Debuger.LogError("tech id not fit!!!");
                return;
            }
        }
    }

    public void UpdateOneTechData(TechInfo techInfo)
    {
        if (techInfo == null)
        {
            UnityEngine.Debug.LogError("!!!!");
            return;
        }
            
        var techid = techInfo.tech_id;
        // Unlike UpdateTechesData, an unknown id is ignored here without any log.
        if (teches.ContainsKey(techid))
        {
            var tech = teches[techid];
            tech.UpdateData(techInfo);
        }
    }
}
