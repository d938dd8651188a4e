/*
 * Drives the newbie guide. Table rows describe guide nodes, each with a trigger type and
 * parameters. Game events call the Check methods, which look up a matching unfinished row through
 * InitNewbieGuide. A matched node becomes a NewbieGuideVO; after its delay, its current step is
 * resolved into screen data and shown with "SHOW_NEWBIEGUIDE", or queued if another node is
 * current. Clicks advance the steps through CheckSubNodeGuide, which at the end records completion
 * and pulls the next queued node. Init has to run first, since IsOpenNewbieGuide gates every
 * public Check method.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SoltaTo;
using SoltaTo.PB.Table;
using Utils.Common;

public class NewbieGuideDataMgr : Singleton<NewbieGuideDataMgr>
{
    /// <summary>
    /// Nodes triggered while another node is current wait here in arrival order.
    /// </summary>
    private Queue<NewbieGuideVO> _waitQueue = new Queue<NewbieGuideVO>();
    /// <summary>
    /// Ids of finished nodes. Init assigns the caller's list itself, so later additions also change
    /// that list.
    /// </summary>
    private List<int> _finishList = new List<int>();
    /// <summary>
    /// The node being shown or stepping through its delays; null when none is current.
    /// </summary>
    public NewbieGuideVO CurrentVO;
    /// <summary>
    /// Row count of the guide table, set only when Init reaches its end; SetNodeEnd compares the
    /// finished count against it.
    /// </summary>
    private int _allNodeNum;

    public bool IsOpenNewbieGuide
    {
        get;
        set;
    }

    public bool IsNewbieGuideView
    {
        get;
        set;
    }

    public bool IsClickGuideLayer
    {
        get;
        set;
    }

    public int PrevNodeID
    {
        get;
        set;
    }

    public bool IsClickTarget
    {
        get;
        set;
    }
      
    //新手引导初始化
    public void Init(List<int> finishList)
    {
        // A null list keeps the finished list already held.
        if (finishList != null)
        {
            _finishList = finishList;
        }
        List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetAllData();
        // The guide is off when the table is empty or when the finished count equals the row
        // count, e.g. 12 rows and 12 finished ids. Only counts are compared, not which ids are
        // finished.
        if (pbList == null || pbList.Count == 0 || pbList.Count == _finishList.Count)
        {
            IsOpenNewbieGuide = false;
            return;
        }
        IsOpenNewbieGuide = true;
        _allNodeNum = pbList.Count;
    }

    //引导节点结束
    public void SetNodeEnd(int nodeID)
    {
        // Duplicates are skipped so that the count stays comparable to _allNodeNum.
        if (!_finishList.Contains(nodeID))
        {
            _finishList.Add(nodeID);
        }
        // _allNodeNum is 0 if Init returned early, so after such an Init any finished node sets
        // the guide open here.
        IsOpenNewbieGuide = _finishList.Count == _allNodeNum ? false : true;
        // Every call logs a "NewbieGuide" event with the node id as "Step", including calls for an
        // id that was already finished.
        Dictionary<string, object> props = new Dictionary<string, object>();
        props.Add("Step", nodeID);
        Singleton<ThirdSDKMgr>.Instance.LogCustomeEvent("NewbieGuide", props);
    }

    #region 信息事件

    //检测新手引导
    public void CheckNewbieGuide(int taskID = 0)
    {
        // The checks run in this order and stop at the first one that starts a guide: build
        // complete, build harvest, node follow, then the top task. CheckTaskGuide gets 0 here, so
        // the top task decides, whatever taskID was passed.
        if (IsOpenNewbieGuide && !CheckBuildComplete() && !CheckBuildHarvest() && !CheckNodeGuide())
        {
            CheckTaskGuide(0);
        }
    }

    //检测上一个节点结束
    public bool CheckNodeGuide()
    {
        bool isInit = false;
        if (IsOpenNewbieGuide)
        {
            // Every node-follow row is tried, not just the first match, so one call can start
            // several nodes, with the later ones queued.
            List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByType((int)TriggerType.NodeGudie);
            if (pbList != null && pbList.Count > 0)
            {
                for (int i = 0; i < pbList.Count; i++)
                {
                    // ParametOne is a node that has to be finished first; InitNewbieGuide enforces
                    // that.
                    if (InitNewbieGuide(TriggerType.NodeGudie, pbList[i].ParametOne, pbList[i].ParametTwo))
                    {
                        isInit = true;
                    }
                }
            }
        }
        return isInit;
    }

    //检测任务引导
    public bool CheckTaskGuide(int taskID)
    {
        if (IsOpenNewbieGuide)
        {
            // With 0, the top task decides: an ACTIVE task triggers ReceiveTask and a
            // FINISHED task triggers FinishTask. A nonzero id triggers ReceiveTaskReward. Both
            // paths apply only to tasks of Type 1.
            if (taskID == 0)
            {
                // A null top task, or a task in any other state, falls through to false.
                TaskItemData data = Singleton<TaskDataCenter>.Instance.GetTopData();
                if (data != null)
                {
                    if (data.taskPB.Type == 1)
                    {
                        if (data.task.state == SoltaTo.PB.Proto.Task.TaskState.ACTIVE)
                        {
                            return InitNewbieGuide(TriggerType.ReceiveTask, data.task.cfg_id);
                        } 
                        else if (data.task.state == SoltaTo.PB.Proto.Task.TaskState.FINISHED)
                        {
                            return InitNewbieGuide(TriggerType.FinishTask, data.task.cfg_id);
                        }
                    } 
                }
            }
            else
            {
                TaskPB taskPB = TableDataMgr.GetTable<TaskTable>().GetData(taskID);
                if (taskPB != null && taskPB.Type == 1)
                {
                    return InitNewbieGuide(TriggerType.ReceiveTaskReward, taskID);
                }
            }
        }
        return false;
    }

    //检测场景加载完成
    public bool CheckSceneComplete()
    {
        bool isInit = false;
        if (IsOpenNewbieGuide)
        {
            SceneType type = Singleton<SceneMgr>.Instance.CurrSceneType;
            // Only City and Map scenes have scene-load triggers; in other scene types this returns
            // false.
            if (type == SceneType.City)
            {
                List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByType((int)TriggerType.CitySceneLoad);
                if (pbList != null && pbList.Count > 0)
                {
                    for (int i = 0; i < pbList.Count; i++)
                    {
                        // For scene-load rows, ParametOne also names a node that must already be
                        // finished.
                        if (InitNewbieGuide(TriggerType.CitySceneLoad, pbList[i].ParametOne))
                        {
                            isInit = true;
                        }
                    }
                }
            }
            else if (type == SceneType.Map)
            {
                List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByType((int)TriggerType.MapSceneLoad);
                if (pbList != null && pbList.Count > 0)
                {
                    for (int i = 0; i < pbList.Count; i++)
                    {
                        if (InitNewbieGuide(TriggerType.MapSceneLoad,pbList[i].ParametOne))
                        {
                            isInit = true;
                        }
                    }
                }
            }
        }
        return isInit;
    }

    public bool CheckBuildComplete(KvField ParametTwo)
    {
        if (IsOpenNewbieGuide)
        {
            // The row is chosen by ParametOne 0 plus the given key/value. Unlike the parameterless
            // overload, the building's live level is not checked.
            return InitNewbieGuide(TriggerType.BuildComplete, 0, ParametTwo);
        }
        return false;
    }

    //检测建筑升级完成
    public bool CheckBuildComplete()
    {
        bool isInit = false;
        if (IsOpenNewbieGuide)
        {
            List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByType((int)TriggerType.BuildComplete);
            if (pbList != null && pbList.Count > 0)
            {
                for (int i = 0; i < pbList.Count; i++)
                {
                    // A row without a building key/value cannot be matched against the city, so it
                    // is skipped.
                    if (pbList[i].ParametTwo == null)
                    {
                        continue;
                    }
                    // A row fires only when its building (Key) exists at level Value. For example,
                    // Value 3 needs that building at level 3.
                    if (CheckBuildCityInfo(TriggerType.BuildComplete, pbList[i].ParametTwo))
                    {
                        if (InitNewbieGuide(TriggerType.BuildComplete, 0, pbList[i].ParametTwo))
                        {
                            isInit = true;
                        }
                    }
                }
            }
        }
        return isInit;
    }

    //检测受伤士兵转换完成
    public bool CheckOwnHurtSoldier()
    {
        if (IsOpenNewbieGuide)
        {
            // The current scene filters the lookup, and InitNewbieGuide also applies the row's
            // building condition for this type.
            return InitNewbieGuide(TriggerType.OwnHurtSoldier);
        }
        return false;
    }

    //加入联盟
    public bool CheckJionUnion()
    {
        if (IsOpenNewbieGuide)
        {
            // With false, the row is looked up with SceneType.None instead of the current scene.
            return InitNewbieGuide(TriggerType.JionUnion, 0, null, false);
        }
        return false;
    }

    //任意界面开启
    public bool CheckOpenUI(int uiID)
    {
        if (IsOpenNewbieGuide)
        {
            return InitNewbieGuide(TriggerType.OpenUI, uiID, null, false);
        }
        return false;
    }

    public bool CheckGotoWorldMap()
    {
        if (IsOpenNewbieGuide)
        {
            return InitNewbieGuide(TriggerType.GotoWorldMap);
        }
        return false;
    }

    //领主升级
    public bool CheckLordLevel()
    {
        if (IsOpenNewbieGuide)
        {
            int level = Singleton<UserDataMgr>.Instance.Level;
            // The lord's current level is the lookup parameter, again without the scene filter.
            return InitNewbieGuide(TriggerType.LordLevel, level,null,false);
        }
        return false;
    }

    //检测某个建筑可收集
    public bool CheckBuildHarvest(int biildID)
    {
        if (IsOpenNewbieGuide)
        {
            return InitNewbieGuide(TriggerType.BuildHarvest, biildID, null);
        }
        return false;
    }

    //检测建筑可收集
    public bool CheckBuildHarvest()
    {
        bool isInit = false;
        if (IsOpenNewbieGuide)
        {
            List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByType((int)TriggerType.BuildHarvest);
            if (pbList != null && pbList.Count > 0)
            {
                for (int i = 0; i < pbList.Count; i++)
                {
                    if (pbList[i].ParametTwo == null)
                    {
                        continue;
                    }
                    // Harvest rows ignore Value. The building only has to be in the Harvest state,
                    // and the row is then looked up by its ParametOne.
                    if (CheckBuildCityInfo(TriggerType.BuildHarvest, pbList[i].ParametTwo))
                    {
                        if (InitNewbieGuide(TriggerType.BuildHarvest, pbList[i].ParametOne))
                        {
                            isInit = true;
                        }
                    }
                }
            }
        }
        return isInit;
    }

    //检测City建筑
    private bool CheckBuildCityInfo(TriggerType type, KvField parametTwo)
    {
        // A null key/value carries no condition and passes.
        if (parametTwo != null)
        {
            // Key is read as a BuildType; a missing building, or one without data, fails.
            CityEntity entity = CityMgr.GetEntitySingle((BuildType)parametTwo.Key);
            if (entity == null || entity.EntityVO == null)
            {
                return false;
            }
            if (type == TriggerType.BuildComplete)
            {
                if (parametTwo.Value != entity.EntityVO.Level)
                {
                    return false;
                }
            } 
            else if (type == TriggerType.BuildHarvest)
            {
                if (entity.EntityVO.State != CityState.Harvest)
                {
                    return false;
                }
            }
            else
            {
                // For any other trigger type, Value is compared with the building's state taken as
                // an int.
                if (parametTwo.Value != (int)entity.EntityVO.State)
                {
                    return false;
                }
            }
        }
        return true;
    }
    #endregion 

    //初始化新手引导
    private bool InitNewbieGuide(TriggerType type, int parametOne = 0, KvField parametTwo = null, bool isCheckScene = true)
    {
        // With isCheckScene false, the lookup uses SceneType.None in place of the current scene.
        int sceneType = (int)(isCheckScene ? Singleton<SceneMgr>.Instance.CurrSceneType : SceneType.None);
        NewbieGuidePB pb = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByTypeAndParamet((int)type, sceneType, parametOne, parametTwo);
        // A node that is already finished never starts again.
        if (pb == null || _finishList.Contains(pb.ID))
        {
            return false;
        }
        // Node-follow and hurt-soldier rows may also carry a building condition, which is checked
        // against the live city.
        if (type == TriggerType.NodeGudie || type == TriggerType.OwnHurtSoldier)
        {
            if (pb.ParametTwo != null)
            {
                if (!CheckBuildCityInfo(type,pb.ParametTwo))
                {
                    return false;
                }
            }
        }
        // For these types parametOne is the prerequisite node id. For example, ParametOne 5 waits
        // until node 5 is in the finished list.
        if (type == TriggerType.NodeGudie || type == TriggerType.CitySceneLoad || type == TriggerType.MapSceneLoad)
        {
            if (!_finishList.Contains(parametOne))
            {
                return false;
            }
        }
        return InitNewbieGuideData(pb);
    }

    /// <summary>
    /// Runs action after the step's DelayTime. When the delay is positive and no other node is on
    /// screen, the mask notification is sent first so input is blocked during the wait; a node that
    /// will wait behind the one on screen leaves that one as it is.
    /// </summary>
    private void IsDelayed(NewbieGuideVO vo, Action action)
    {
        float time = vo.SubData.DelayTime;
        // The CurrentVO == vo case covers the current node moving on to its next step.
        if (time > 0 && (CurrentVO == null || CurrentVO == vo))
        {
            AppFacade.Instance.SendNotification("SHOW_NEWBIEGUIDE_MASK");
        }
        Singleton<TimeDataMgr>.Instance.DelayedExecute(time, () =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    //初始化数据
    private bool InitNewbieGuideData(NewbieGuidePB data)
    {
        // isInit is set inside the delayed action, so the method returns true only if that action
        // has already run by the time IsDelayed returns. Otherwise the caller sees false even if
        // the node shows later.
        bool isInit = false;
        NewbieGuideVO vo = new NewbieGuideVO(data);
        IsDelayed(vo, () =>
        {
            if (UpdateVO(ref vo))
            {
                // Only one node is shown at a time; later ones wait in _waitQueue until
                // CheckSubNodeGuide ends the current one.
                if (CurrentVO != null)
                {
                    _waitQueue.Enqueue(vo);
                }
                else
                {
                    CurrentVO = vo;
                    AppFacade.Instance.SendNotification<NewbieGuideVO>("SHOW_NEWBIEGUIDE", vo);
                }
                isInit = true;
            }
            else
            {
                // A node whose first step cannot be resolved is dropped; a node already showing
                // stays current.
                vo = null;
            }
        });
        return isInit;
    }

    //更新NewbieGuideVO
    private bool UpdateVO(ref NewbieGuideVO vo)
    {
        // Fills the screen data for the current step according to ParametType: 1 dialog, 2 a UI
        // control, 3 a city area, 4 a city building, and 5 or 6 no target. Any other type gets
        // only tips and selection data. The result is false when the target cannot be found.
        NewbieGuideSubPB pb = vo.SubData;
        vo.TipsData = new TipsInfo(pb);
        vo.SelectData = new SelectInfo(pb);
        if (pb.ParametType == 1)  //Image Dialog   自已拥有图片资源----玩家
        {
            vo.DialogData = new DialogInfo(pb.ParametOne, pb.ParametTwo);
            vo.IsMoveCamera = false;
        }
        else if (pb.ParametType == 2)  //Image Target  ui上某个控件----目标
        {
            // ParametOne is a transform path searched from the root of the UI hierarchy.
            Transform target = Singleton<UIMgr>.Instance.uiRoot.transform.root.Find(pb.ParametOne);
            if (target == null)
            {
                Debuger.LogError("Not Find Target UI=" + pb.ParametOne);
                return false;
            }
            Vector2 size = BaseUtil.GetUIRect(target.gameObject);
            vo.TargetObj = target.gameObject;
            vo.TargetPos = BaseUtil.GetUIRectPosition(target.gameObject);
            // A control with zero width falls back to a 150 by 150 highlight.
            vo.TargetSize = size.x == 0 ? new Vector2(150,150) : size;
            vo.IsMoveCamera = false;
            

        }
        else if (pb.ParametType == 3) //场景内某个区域中心点----星球
        {
            // Convert.ToInt32 throws on a non-numeric ParametOne, unlike the TryParse used for
            // buildings below.
            int areaType = Convert.ToInt32(pb.ParametOne);
            Area area = CityMgr.GetArea(areaType);
            if (area == null)
            {
                return false;
            }
            // Camera steps keep TargetPos at zero and instead move the camera to the area's world
            // position.
            vo.TargetPos = Vector3.zero;
            vo.TargetSize = new Vector2(150, 150);
            vo.IsMoveCamera = true;
            vo.MoveCameraPos = area.transform.position;
        }
        else if (pb.ParametType == 4)  //场景内建筑----建筑
        {
            int cityType;
            // A non-numeric ParametOne parses to 0 and is rejected, the same as an explicit 0.
            int.TryParse(pb.ParametOne, out cityType);
            if (cityType == 0)
            {
                return false;
            }
            CityEntity entity = CityMgr.GetEntitySingle((BuildType)cityType);
            if (entity == null)
            {
                return false;
            }
            vo.TargetPos = Vector3.zero;
            vo.TargetSize = new Vector2(150, 150);
            vo.IsMoveCamera = true;
            vo.MoveCameraPos = entity.EntityObj.transform.position;
        }
        else if(pb.ParametType == 5 || pb.ParametType == 6)
        {
            vo.TargetPos = Vector3.zero;
            vo.TargetSize = new Vector2(150, 150);
            vo.IsMoveCamera = false;
        }
        return true;
    }

    //检测子节点是否完成
    public void CheckSubNodeGuide()
    {
        Debuger.Log("检测子节点引导");
        if (IsOpenNewbieGuide && CurrentVO != null)
        {
            // MoveNext advances to the next step; past the last step it sets IsSubEnd instead.
            CurrentVO.MoveNext();
            if (CurrentVO.IsSubEnd)
            {
                // A node with no group is reported to the server by its own id.
                if (CurrentVO.GroupID == 0)
                {
                    BaseProxy<NewbieGuideProxy>.Instance.SendNewbieGuideReq(CurrentVO.GuideID);
                }
                else
                {
                    // Grouped nodes are marked finished locally. The server is told only once
                    // every node of the group is finished, with one request per member, so a group
                    // of 3 sends 3 requests after its third node ends.
                    this.SetNodeEnd(CurrentVO.GuideID);
                    int num = 0;
                    List<NewbieGuidePB> pbList = TableDataMgr.GetTable<NewbieGuideTable>().GetDataByGroup(CurrentVO.GroupID);
                    if (pbList != null && pbList.Count > 0)
                    {
                        for (int i = 0; i < pbList.Count; i++)
                        {
                            if (_finishList.Contains(pbList[i].ID))
                            {
                                num++;
                            }
                        }
                        if (num == pbList.Count)
                        {
                            for (int j = 0; j < pbList.Count; j++)
                            {
                                BaseProxy<NewbieGuideProxy>.Instance.SendNewbieGuideReq(pbList[j].ID);
                            }
                        }
                    }
                }
                if (_waitQueue.Count > 0) 
                {
                    CurrentVO = _waitQueue.Dequeue();
                    // Only the node at the front of the queue is checked. A node of no scene (None)
                    // shows in any scene. If it belongs to another scene it goes to the back and the
                    // guide is hidden until the next trigger, while the queue keeps the node.
                    if (CurrentVO.GuideSceneType == SceneType.None || CurrentVO.GuideSceneType == Singleton<SceneMgr>.Instance.CurrSceneType)
                    {
                        IsDelayed(CurrentVO, ()=>
                        {
                            AppFacade.Instance.SendNotification<NewbieGuideVO>("SHOW_NEWBIEGUIDE", CurrentVO);
                        });
                    }
                    else
                    {
                        _waitQueue.Enqueue(CurrentVO);
                        CurrentVO = null;
                        AppFacade.Instance.SendNotification("HIDE_NEWBIEGUIDE");
                    }
                }
                else
                {
                    // With no node left, the guide stays hidden until a new trigger.
                    CurrentVO = null;
                    AppFacade.Instance.SendNotification("HIDE_NEWBIEGUIDE");
                }
            }
            else
            {
                // A middle step is resolved after its delay. If its target is missing, the node is
                // dropped without being recorded as finished.
                IsDelayed(CurrentVO, () =>
                {
                    if (UpdateVO(ref CurrentVO))
                    {
                        AppFacade.Instance.SendNotification<NewbieGuideVO>("SHOW_NEWBIEGUIDE", CurrentVO);
                    }
                    else
                    {
                        CurrentVO = null;
                        AppFacade.Instance.SendNotification("HIDE_NEWBIEGUIDE");
                    }
                });
            }
        }
    }
    #region 点击检测

    //检测点击ui
    public bool IsClickUI()
    {
        if (IsOpenNewbieGuide && IsNewbieGuideView)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            // Casts against every collider on the "Guide" layer along the pointer ray and stores
            // whether any was hit; the method itself returns false in every case.
            RaycastHit[] hits = Physics.RaycastAll(ray, UICamera.currentCamera.farClipPlane, 1 << LayerMask.NameToLayer("Guide"));
            if (hits == null || hits.Length == 0)
            {
                IsClickGuideLayer = false;
            }
            else
            {
                IsClickGuideLayer = true;
            }
        }
        return false;
    }

    //点击选中对象
    public void ClickTarget()
    {
        if (IsOpenNewbieGuide && IsNewbieGuideView)
        {
            if (CurrentVO != null)
            {
                int type = CurrentVO.SubData.ParametType;
                if (type == 2)  //UI检测
                {
                    if (CurrentVO.TargetObj != null)
                    {
                        // For UI steps, the click is forwarded to the highlighted control with
                        // SendMessage("OnClick") and the step advances at once.
                        CurrentVO.TargetObj.SendMessage("OnClick");
                        this.CheckSubNodeGuide();
                    }
                }
                else if (type == 3 || type == 4 || type == 5 || type == 6)
                {
                    // Scene steps only set a flag here; CheckClickTarget advances them later.
                    IsClickTarget = true;
                }
            }
        }
    }

    //检测点击对象
    public void CheckClickTarget()
    {
        if (IsOpenNewbieGuide && IsNewbieGuideView)
        {
            if (CurrentVO != null && IsClickTarget)
            {
                // The flag is cleared before advancing, so one click moves one step.
                IsClickTarget = false;
                this.CheckSubNodeGuide();
            }
        }
    } 

    //点击Scene建筑或区域
    public bool IsClickCityScene(Transform tf)
    {
        if (IsOpenNewbieGuide && IsNewbieGuideView)
        {
            if (CurrentVO != null)
            {
                NewbieGuideSubPB pb = CurrentVO.SubData;
                // While a step is shown, only a click of the matching kind passes: type 3 needs
                // the tag "CityArea", and type 4 needs a tag containing "CityBuild". Without a
                // guide view or a current node, every click passes.
                if (pb.ParametType == 3 && tf.tag.Equals("CityArea"))
                {
                    return true;
                }
                if (pb.ParametType == 4 && tf.tag.Contains("CityBuild"))
                {
                    return true;
                }
                return false;
            }
        }
        return true;
    }

    //点击Map场景
    public bool IsClickMapScene()
    {
        Debuger.Log("Map场景相机点击事件");
        if (IsOpenNewbieGuide && IsNewbieGuideView)
        {
            if (CurrentVO != null)
            {
                NewbieGuideSubPB pb = CurrentVO.SubData;
                // When the previous step was a UI step and the current one is a map step (5 or 6),
                // the first map click is refused and LastSubData becomes the current step, so the
                // next map click passes.
                if (CurrentVO.LastSubData.ParametType == 2)
                {
                    if (CurrentVO.SubData.ParametType == 5 || CurrentVO.SubData.ParametType == 6)
                    {
                        CurrentVO.LastSubData = pb;
                        return false;
                    }
                }
                if (pb.ParametType == 5 || pb.ParametType == 6)
                {
                    return true;
                }
                return false;
            }
        }
        return true;
    }
    
    //获取最近的Res资源
    public SoltaTo.Map.MapBuildingEntity GetMapNearestResEntityByType(int typeID)
    {
        // Filters the map's resource entities by type and sorts them by distance from the own
        // castle tile. The first is the nearest; null is returned when none match.
        List<SoltaTo.Map.MapBuildingEntity> entityList = Singleton<SoltaTo.Map.MapEntityMgr>.Instance.GetMapResEntityList();
        List<SoltaTo.Map.MapBuildingEntity> list = entityList.FindAll(data => data.EntityVO != null && data.EntityVO.ResProp != null && data.EntityVO.ResProp.Type == typeID);
        if (list != null && list.Count > 0)
        {
            list.Sort((entity1, entity2) =>
            {
                Vector2 castle = Singleton<SoltaTo.Map.TileGridDataMgr>.Instance.SelfCastlePos;
                float dis1 = Vector2.Distance(castle, entity1.EntityVO.TilePosition);
                float dis2 = Vector2.Distance(castle, entity2.EntityVO.TilePosition);
                return dis1.CompareTo(dis2);
            });
            return list[0];
        }
        return null;
    }

    //获取最近的Monster
    public SoltaTo.Map.MonsterEntity GetMapNearestMonsterEntityByType(int typeID)
    {
        // Same nearest search as above, over monster entities filtered by monster type.
        List<SoltaTo.Map.MonsterEntity> entityList = Singleton<SoltaTo.Map.MapEntityMgr>.Instance.GetMapMonsterEntityList();
        List<SoltaTo.Map.MonsterEntity> list = entityList.FindAll(data => data.EntityVO != null && data.EntityVO.MonsterType != null && data.EntityVO.MonsterType.Type == typeID);
        if (list != null && list.Count > 0)
        {
            list.Sort((entity1, entity2) =>
            {
                Vector2 castle = Singleton<SoltaTo.Map.TileGridDataMgr>.Instance.SelfCastlePos;
                float dis1 = Vector2.Distance(castle, entity1.EntityVO.TilePosition);
                float dis2 = Vector2.Distance(castle, entity2.EntityVO.TilePosition);
                return dis1.CompareTo(dis2);
            });
            return list[0];
        }
        return null;
    }

    #endregion
}
