/*
 * Builds the stage map for the section chosen in PVEStageDataMgr. Start spawns one pooled mission
 * item for each stage row, places it at the row's position and keys it by stage ID. It then spawns
 * rotated arrow markers for that section's road rows. While the component is enabled it listens
 * for the result-star event and re-initialises the finished stage's item and the item for the next
 * ID.
 */
using SoltaTo.PB.Table;
using System.Collections.Generic;
using UnityEngine;

public class MissionList : MonoBehaviour
{
    /// <summary>
    /// Maps stage ID to its spawned item; Start fills it and UpdateStar reads it. Stage IDs must be
    /// unique within the section, because Dictionary.Add throws on a repeated key.
    /// </summary>
    Dictionary<int, GameObject> objDic = new Dictionary<int, GameObject>();

    private void Start()
    {
        // CurSectionID is read only here, so changing the section later does not rebuild this map.
        List<PveStagePB> list = TableDataMgr.GetTable<PveStageTable>().GetSectionDataByGroupID(SingletonMB<PVEStageDataMgr>.Instance.CurSectionID);
         
        if (list == null)
        {
            Debuger.LogError("missionList is null");
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            GameObject obj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/Scene/PVEStage/PVEMissionItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            ComUtil.AttachIdentity(this.transform, obj.transform);
            obj.GetComponent<PVEMissionItem>().InitItem(list[i], false);
            objDic.Add(list[i].ID, obj);
            // Postion holds "x,y" text that becomes the local position; for example "120,-40"
            // places the item at (120, -40, 0).
            string[] postionStr = list[i].Postion.Split(',');
            if (postionStr.Length < 2)
            {
                return;
            }
            obj.transform.localPosition = new Vector3(float.Parse(postionStr[0]), float.Parse(postionStr[1]), 0);
        }

        List<PveStageRoadPB> roadList = TableDataMgr.GetTable<PveStageRoadTable>().GetRoadDataByGroupID(SingletonMB<PVEStageDataMgr>.Instance.CurSectionID);
        if (roadList == null)
        {
            Debuger.LogError("roadList is null");
            return;
        }
        for (int i = 0; i < roadList.Count; i++)
        {
            GameObject arrowObj = Singleton<ResourceMgr>.Instance.LoadObject("Prefabs/Scene/PVEStage/ArrowItem", ResourceMgr.PoolType.ui, LoadType.Resources);
            // Arrows hang under the "RoadLine" child, which this object must have, or Find returns
            // null.
            ComUtil.AttachIdentity(this.transform.Find("RoadLine").transform, arrowObj.transform);
            arrowObj.transform.localPosition = new Vector3(float.Parse(roadList[i].X), float.Parse(roadList[i].Y), 0);
            // Adds the row's Rotation in degrees to the z angle the pooled object already has,
            // e.g. 0 plus "90" gives a quarter turn; this sets world rotation, not local.
            arrowObj.transform.rotation = Quaternion.Euler(arrowObj.transform.eulerAngles + new Vector3(0, 0, float.Parse(roadList[i].Rotation)));
            arrowObj.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }
    }

    private void OnEnable()
    {
        // Paired with OnDisable so that only an enabled map receives star updates.
        RegGlobalEvent();
    }

    private void OnDisable()
    {
        RemoveGlobalEvent();
    }

    private void RegGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.AddListener<int>(PVEStageNotifyPublic.UpdateResultStar, UpdateStar);
    }

    private void RemoveGlobalEvent()
    {
        Singleton<GlobalEventMgr>.Instance.RemoveListener<int>(PVEStageNotifyPublic.UpdateResultStar, UpdateStar);
    }

    /// <summary>
    /// For a result on stage 5, refreshes item 5 from the table and then item 6 with the flag set
    /// to true; IDs not in this section fail the ContainsKey checks and are skipped.
    /// </summary>
    public void UpdateStar(int id)
    {
        if (objDic.ContainsKey(id))
        {
            PVEMissionItem item = objDic[id].GetComponent<PVEMissionItem>();
            PveStagePB data = TableDataMgr.GetTable<PveStageTable>().GetData(id);
            if (item != null && data != null)
            {
                item.InitItem(data,false);
            }
        }

        if (objDic.ContainsKey(id + 1))
        {
            PVEMissionItem item = objDic[id + 1].GetComponent<PVEMissionItem>();
            PveStagePB data = TableDataMgr.GetTable<PveStageTable>().GetData(id + 1);
            if (item != null && data != null)
            {
                item.InitItem(data, true);
            }
        } 
    }
  
}
