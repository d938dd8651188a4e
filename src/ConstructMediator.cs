using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Table;

/// <summary>
/// Mediator for the construct window: lists the buildings that the clicked plot's group allows
/// (BuildTable rows whose About is the plot's About) and hands the chosen one to the upgrade
/// window in Construct state.
/// </summary>
public class ConstructMediator : BaseMediator<ConstructMediator, ConstructWindow>
{
    private int positionID;

    public ConstructMediator() : base(null)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> list = new List<string>();
        list.Add(NotifyPublic.SHOW_BUILD_CONSTRUCT);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NotifyPublic.SHOW_BUILD_CONSTRUCT:
                notification.Receive<int, BuildType>(HandleShowConstruct);
                break;
            default:
                break;
        }
    }

    #region 事件

    private void AddEvent()
    {
        if (View)
        {
            View.AddListener<bool>("PreClose", OnPreClose);
            View.AddListener<int>(ConstructWindow.ConstructSelect, OnConstructSelect);
        }
    }

    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener<bool>("PreClose", OnPreClose);
            View.RemoveListener<int>(ConstructWindow.ConstructSelect, OnConstructSelect);
        }
    }

    #endregion

    //打开建造窗口，buildType不为Null时标出该建筑
    private void HandleShowConstruct(int positionID, BuildType buildType)
    {
        Area area = CityMgr.GetArea(positionID);
        if (area == null)
        {
            Debuger.LogError("ConstructMediator Area positionID=" + positionID + " 不存在");
            return;
        }
        List<BuildPB> builds = TableDataMgr.GetTable<BuildTable>().GetDataByAbout(area.About);

        this.positionID = positionID;
        if (View == null)
        {
            View = Singleton<UIMgr>.Instance.PushUI<ConstructWindow>("Prefabs/UI/Panel/Build/BuildConstruct Panel", UIMgr.Layer.UI);
            AddEvent();
        }
        View.InitView(builds, buildType);

        //镜头看向地块
        Singleton<GameCameraMgr>.Instance.LookAtBuilding(CityMgr.GetAreaPosition(positionID));
    }

    //选择建筑：以0级配置打开建造页面
    private void OnConstructSelect(int buildType)
    {
        BuildLvPB lvData = TableDataMgr.GetTable<BuildLvTable>().GetDataByTypeAndLv(buildType, 0);
        if (lvData == null)
        {
            return;
        }
        BuildingVO buildingVO = new BuildingVO();
        buildingVO.configID = lvData.ID;
        buildingVO.buildType = buildType;
        buildingVO.positionID = positionID;
        buildingVO.position = CityMgr.GetAreaPosition(positionID);
        buildingVO.state = BuildOperationType.Construct;

        // The construct window is left without a camera roll back; the upgrade window's back
        // button sends SHOW_BUILD_CONSTRUCT to open it again.
        View.Leave();
        AppFacade.Instance.SendNotification("ShowBuildUpgrade", buildingVO);
    }

    private void OnPreClose(bool isClose)
    {
        // Only a real close returns the camera from the plot.
        if (isClose)
        {
            Singleton<GameCameraMgr>.Instance.RollBackBuilding();
        }
        RemoveEvent();
        View = null;
    }
}
