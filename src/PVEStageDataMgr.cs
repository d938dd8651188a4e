/*
 * Singleton that holds PVE stage progress: stars per stage, stage and star totals per section, the
 * current section and stage, and march state. A server stage list goes into ResetStarData, which
 * rebuilds the star map, section numbers, per-section counts and the current position, in that
 * order. A battle reply starts a coroutine that waits for the stage's march time. It then raises
 * the stored star, advances the newest stage after a win and signals the result window and the
 * star event. Stage clicks are blocked while isShowPVEResultWindow is set.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PVEStageDataMgr : SingletonMB<PVEStageDataMgr>
{
    public int stageID { get; set; }

    public int CurSectionID { get; set; }

    public int RemainNum { get; set; }

    private Transform mainCastle;

    /// <summary>
    /// Stage ID mapped to star count; after a reset, UpdateStarData only ever raises these values.
    /// </summary>
    private Dictionary<int, int> starDic = new Dictionary<int, int>();
    /// <summary>
    /// Section number mapped to stage count, filled for sections 1 to sectionNum.Count.
    /// </summary>
    private Dictionary<int, int> sectionStageNumDic = new Dictionary<int, int>();
    /// <summary>
    /// Section number mapped to the sum of stars earned in that section.
    /// </summary>
    private Dictionary<int, int> sectionStarNumDic = new Dictionary<int, int>();
    /// <summary>
    /// Distinct Group values in table order. It is filled once, because InitPveSectionNum does
    /// nothing when the list is already non-empty.
    /// </summary>
    public List<int> sectionNum = new List<int>();
    private List<PVEStageInfo> starInfoList = new List<PVEStageInfo>();
    public string[] sectionNameStr = new string[] { UIUtil.XLAT("Chapter01"), UIUtil.XLAT("Chapter02"), UIUtil.XLAT("Chapter03"), UIUtil.XLAT("Chapter04"), UIUtil.XLAT("Chapter05"), UIUtil.XLAT("Chapter06"), UIUtil.XLAT("Chapter07"), UIUtil.XLAT("Chapter08") };
    /// <summary>
    /// After InitCurSectionProgress this is the stage's position inside its section, not its table
    /// ID.
    /// </summary>
    public int curStageID = 0;  
    /// <summary>
    /// First stage ID with no stars; it moves to ID + 1 when that stage is won.
    /// </summary>
    public int newestStageID = 0; 
    public int fightStageID = 0; 


    public int createMarchID = 0;
    public bool isMarching = false;


    public  bool isShowPVEResultWindow = false;

    public int marchStartTime = 0;
    public int marchEndTime = 0;


    public void ResetStarData(List<PVEStageInfo> starInfo)
    {
        // The star map and list are replaced before the section totals and progress are computed,
        // because those steps read them.
        starDic.Clear();
        for (int i = 0; i < starInfo.Count; i++)
        {
            starDic.Add(starInfo[i].id, starInfo[i].star);
        }
        starInfoList = starInfo;
        InitPveSectionNum();
        InitSectionStarNum();
        InitCurSectionProgress(starInfo);
    }

    public void UpdateStarData(int id, int star)
    {
        // Unknown IDs and lower scores are ignored: with 2 stored, a 3 replaces it, but a 1 leaves
        // 2.
        if (starDic.ContainsKey(id) && starDic[id] < star)
        {
            starDic[id] = star;
        }
    }

    public int GetMarchTime(int id)
    {
        PveStagePB data = TableDataMgr.GetTable<PveStageTable>().GetData(id);
        if (data == null)
        {
            return 0;
        }
        return data.Time;
    }


    public void InitCurSectionProgress(List<PVEStageInfo> starInfo)
    {
        // Defaults to the last table ID for the case where every listed stage has stars;
        // newestStageID then keeps its previous value.
        List<PveStagePB> pbList = TableDataMgr.GetTable<PveStageTable>().GetAllData();
        curStageID = pbList[pbList.Count - 1].ID;
        for (int i = 0; i < starInfo.Count; i++)
        {
            if (starInfo[i].star <= 0)
            {
                curStageID = starInfo[i].id;
                newestStageID = starInfo[i].id;
                break;
            };
        }
        int sectionID = TableDataMgr.GetTable<PveStageTable>().GetData(curStageID).Group;
        // Subtracts the stage counts of earlier sections. Stage 23 in section 3, with 10 stages in
        // each of sections 1 and 2, gives 23 - 10 - 10 = 3.
        for (int i = 1; i < sectionID; i++)
        {
            curStageID = curStageID - GetSectionStageNum(i);
        }
    }

    public int GetMissionStarData(int id)
    {
        if (starDic.ContainsKey(id))
        {
            return starDic[id];
        }
        else
        {
            return 0;
        }
    }

    public void InitPveSectionNum()
    {
        if (sectionNum.Count == 0)
        {
            List<PveStagePB> list = TableDataMgr.GetTable<PveStageTable>().GetAllData();
            for (int i = 0; i < list.Count; i++)
            {
                if (!sectionNum.Contains(list[i].Group))
                {
                    sectionNum.Add(list[i].Group);
                }
            }
            InitSectionStageNum();
        }
    }

    public void InitSectionStageNum()
    {
        sectionStageNumDic.Clear();
        // Sections are taken as 1 to sectionNum.Count, which matches the groups only when they are
        // numbered consecutively from 1.
        for (int i = 1; i <= sectionNum.Count; i++)
        {
            int stageNum = TableDataMgr.GetTable<PveStageTable>().GetSectionStageNum(i);
            sectionStageNumDic.Add(i, stageNum);
        }
    }

    public void InitSectionStarNum()
    {
        sectionStarNumDic.Clear();
        for (int i = 1; i <= sectionNum.Count; i++)
        {
            int starNum = 0;
            // Scans the whole star list for each section and looks up each entry's group in the
            // table.
            for (int j = 0; j < starInfoList.Count; j++)
            {
                PveStagePB pb = TableDataMgr.GetTable<PveStageTable>().GetData(starInfoList[j].id);
                if (pb.Group == i)
                {
                    starNum = starNum + starInfoList[j].star;
                }
            }
            sectionStarNumDic.Add(i, starNum);
        }
    }

    public int GetSectionStageNum(int section)
    {
        if (sectionStageNumDic.ContainsKey(section))
        {
            return sectionStageNumDic[section];
        }
        return 0;
    }

    public int GetSectionStarNum(int section)
    {
        if (sectionStarNumDic.ContainsKey(section))
        {
            return sectionStarNumDic[section];
        }
        return 0;
    }

    public string GetStageNameByID(int id)
    {
        var cfg = TableDataMgr.GetTable<PveStageTable>().GetData(id);
        if (cfg == null)
            return string.Empty;

        var sectionNum = GetSectionStageNum(cfg.Group);
        // Gives the number within the section, assuming sections of equal size. With 10 stages, id
        // 23 gives 23 / 10.01 → 2, then 23 - 20 = 3, so "3-3". The extra 0.01 keeps id 20 as 20 -
        // 10 = 10 rather than 0.
        return string.Concat(cfg.Group, "-", (id - sectionNum * ((int)(id / (sectionNum + 0.01)))), "  ", UIUtil.XLAT(cfg.BattleName));
    }

    public void ShowPveStageResultWindow(int stageID, PveStageResultVO vo, PVEStageBattleResp resp) {
        base.StartCoroutine(PveStageResult(stageID, vo, resp));
    }

    public void UpdatePveResultWindowState()
    {
        base.StartCoroutine(PveStageResult());
    }


    IEnumerator PveStageResult(int stageID, PveStageResultVO vo, PVEStageBattleResp resp)
    {
        int time = GetMarchTime(stageID);
        // Waits 2 seconds plus half the march time; the 2f forces float division, so a time of 5
        // waits 4.5 seconds.
        yield return new WaitForSeconds((2 + (time) / 2f));
        isMarching = false;
        RemainNum = resp.remain_num;
        UpdateStarData(stageID, resp.star);
        // The newest stage advances only on a win of the newest stage itself; a replayed earlier
        // stage leaves it alone.
        if (resp.result && newestStageID == stageID)
        {
            newestStageID = stageID + 1;
    
        }
        AppFacade.Instance.SendNotification(PVEStageNotifyPublic.ShowPVEStageResultWindow, vo);
        // Carries the stage ID that MissionList.UpdateStar uses to refresh this item and the next
        // one.
        Singleton<GlobalEventMgr>.Instance.Broadcast(PVEStageNotifyPublic.UpdateResultStar, stageID);
    }

    /// <summary>
    /// Clears the flag that blocks stage clicks one second after it starts.
    /// </summary>
    public IEnumerator PveStageResult()
    {
        yield return new WaitForSeconds(1);
        isShowPVEResultWindow = false;
    }

    public Transform MainCastle
    {
        get
        {
            // Looks up the object named "MainCastle" on first access and caches its transform.
            return mainCastle ?? (mainCastle = GameObject.Find("MainCastle").transform);
        }
    }

    public Transform CurrentClickStage { get; set; }


    public void OnDestroy()
    {
    }
}
