/*
 * Drives the land-group unlock flow in the city through PureMVC notifications. Clicking a forest
 * group greys it. If the castle level meets the group's OpenLv, the group, level and table row are
 * stored on UnlockLandGroupProxy and UnlockLandGroupWindow opens. Confirming with enough resources
 * sends the unlock request through that proxy. The reply arrives as open_new_land_group, which
 * closes the window, fades the group out and activates its grid areas. Other notifications refresh
 * which groups and plots are active, and turn unlock effects on or off by castle level. View is
 * assigned only in the window-load callback and is cleared on PreClose.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

/// <summary>
/// 解锁林地管理类
/// </summary>
class UnlockLandGroupMediator : BaseMediator<UnlockLandGroupMediator, UnlockLandGroupWindow>
{
    public UnlockLandGroupMediator() : base(null)
    {
    }

    #region IMediator interface
    /// <summary>
    /// HandleNotification routes each name listed here to one handler; a name listed here without a
    /// matching case does nothing.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> nofitList = new List<string>();
        nofitList.Add("on_click_forest");
        nofitList.Add("update_land_group");
        nofitList.Add("open_new_land_group");
        nofitList.Add("change_land_group_state");
        nofitList.Add("UpdateBuildInfo");
        nofitList.Add("update_unlock_landgroup_effect");
        return nofitList;
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "on_click_forest":
                {
                    // The payload is the clicked group's ID as a string; the handler parses it.
                    notification.Receive<string>(HandleShowLandGroupUnlockWin);
                    break;
                }
            case "update_land_group":
                {
                    notification.Receive(HandleUpdateLandGroup);
                    break;
                }
            case "open_new_land_group":
                {
                    notification.Receive<int>(HandleOpenNewLandGroup);
                    break;
                }
            case "change_land_group_state":
                {
                    notification.Receive<UnlockLandGroupStateVO>(HandleChangeLandGroupState);
                    break;
                }
            case "UpdateBuildInfo":
                {
                    notification.Receive<SoltaTo.PB.Proto.BuildInfo>(HandleUpdateBuildInfo);
                    break;
                }
            case "update_unlock_landgroup_effect":
                {
                    notification.Receive(UpdateUnlockLandGroupEffect);
                    break;
                }
        }
    }

    #endregion

    #region Mediator interface

    /// <summary>
    /// 添加监听
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            // PreClose runs OnCloseWin, which removes these listeners and drops View, so a window
            // is listened to only while it is open.
            View.AddListener("PreClose", OnCloseWin);
            View.AddListener(UnlockLandGroupWindow.cancel, OnCancelClick);
            View.AddListener<bool>(UnlockLandGroupWindow.confirm, OnConfirmClick);
        }
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnCloseWin);
            View.RemoveListener(UnlockLandGroupWindow.cancel, OnCancelClick);
            View.RemoveListener<bool>(UnlockLandGroupWindow.confirm, OnConfirmClick);
        }
    }

    /// <summary>
    /// 更新解锁区域特效状态
    /// </summary>
    private void UpdateUnlockLandGroupEffect()
    {
        EnableForestParticleEffect();
    }

    /// <summary>
    /// 更新Build状态（决定城堡等级里程碑是否开启完成）
    /// </summary>
    /// <param name="buildInfo"></param>
    private void HandleUpdateBuildInfo(BuildInfo buildInfo)
    {      
        // A null buildInfo skips the castle filter and goes straight to the effect refresh.
        if (buildInfo != null)
        {
            BuildLvPB buildLvPB = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
            if (buildLvPB == null)
            {
                Debuger.LogError("UnlockLandGroupMediator HandleUpdateResStrip() buildLvPB is null! " + buildInfo.config_id);
                return;
            }
            // Only builds whose table BuildType is Castle can change which areas may unlock; other
            // buildings return early.
            if (buildLvPB.BuildType != (int)BuildType.Castle)
            {
                return;
            }
        }
 
        // Outside the city scene nothing is refreshed here; UpdateUnlockLandGroupEffect refreshes
        // without this scene check.
        if(Singleton<SceneMgr>.Instance.CurrSceneType == SceneType.City)
            EnableForestParticleEffect();
    }

    /// <summary>
    /// 处理解开地表区域进度的改变
    /// </summary>
    /// <param name="vo"></param>
    private void HandleChangeLandGroupState(UnlockLandGroupStateVO vo)
    {
        if(vo == null)
        {
            Debuger.LogError("UnlockLandGroupMediator HandleChangeLandGroupState() Can not Convert vo!");
            return;
        }

        // Area groups are looked up by string ID, so callers convert the integer group ID with
        // ToString before sending.
        AreaGroup areaGroup = Singleton<AreaGroupMgr>.Instance.GetAreaGroup(vo.strLandGroupID);
        if(null == areaGroup)
        {
            Debuger.LogError("UnlockLandGroupMediator HandleOpenNewLandGroup() No Find Mark!" + vo.strLandGroupID);
            return;
        }

        // The three trigger strings come from UnlockLandGroupTrigger; any other value is logged
        // and leaves the group unchanged.
        switch(vo.strTrigger)
        {
            case UnlockLandGroupTrigger.strToNormal:
                {
                    areaGroup.ChangeToNormalState();
                    break;
                }
            case UnlockLandGroupTrigger.strToGrey:
                {
                    areaGroup.ChangeToGreyState();
                    break;
                }
            case UnlockLandGroupTrigger.strToFadeout:
                {
                    // Fading out also turns off the 2D collider, so the unlocked group can no
                    // longer be clicked to start the flow again.
                    areaGroup.ChangetoFadeOut();
                    areaGroup.Collider2D.enabled = false;// 设置为不可点击   
                    break;
                }
            default:
                {
                    Debuger.LogError("No Correct State Trigger key!" + vo.strTrigger);
                    break;
                }
        }
    }

    /// <summary>
    /// 处理打开新区域
    /// </summary>
    private void HandleOpenNewLandGroup(int landGroupID)
    {
        // The window may already be closed when the server reply arrives, so it is popped only
        // while View is still set.
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View);
        }

        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("UnlockGroupSucceed"));
        //switch master state
        UnlockLandGroupStateVO vo = new UnlockLandGroupStateVO();
        vo.strLandGroupID = landGroupID.ToString();
        vo.strTrigger = UnlockLandGroupTrigger.strToFadeout;

        // Sent as a notification, so it reaches this mediator's own HandleChangeLandGroupState,
        // which fades the group and disables its collider.
        AppFacade.Instance.SendNotification<UnlockLandGroupStateVO>("change_land_group_state", vo);

        //置为活跃状态
        List<int> ids = Singleton<ServerDataMgr>.Instance.GetGridLstByLandGroupID(landGroupID);
        // Activates every grid area that server data lists for the newly opened group.
        for(int i = 0; i<ids.Count;i++){
            CityMgr.SetAreaActive(ids[i], true);
        }
    }

    /// <summary>
    /// 处理更新区域
    /// </summary>
    private void HandleUpdateLandGroup()
    {
        //开启区域
        List<int> ids = Singleton<ServerDataMgr>.Instance.GetEnabledLandGroupLst();
        // Groups in the enabled-group list have their AreaGroup set inactive; plots from the
        // enabled-position list are switched on in the next loop.
        for (int i = 0; i < ids.Count;i++ )
        {
            Singleton<AreaGroupMgr>.Instance.SetAreaGroupActive(ids[i].ToString(), false);
        }

        //开启地表点（未开启地表点的LandGroup表示升级，开启地块消失的动画效果）
        ids = Singleton<ServerDataMgr>.Instance.GetEnabledPosIDLst();
        // Enabled plots are shown first and disabled ones hidden after, so a plot that appears in
        // both lists ends up hidden.
        for (int i = 0; i < ids.Count; i++)
        {
            CityMgr.SetAreaActive(ids[i], true);
        }

        //关闭地表点
        ids = Singleton<ServerDataMgr>.Instance.GetDisabledPosIDLst();
        for (int i = 0; i < ids.Count; i++)
        {
            CityMgr.SetAreaActive(ids[i], false);
        }
    }

    /// <summary>
    /// 设置林地可见性
    /// </summary>
    private void EnableForestParticleEffect()
    {
        // Only the groups returned by GetDisabledLandGroupLst are visited; groups outside that
        // list keep whatever effect state they had.
        List<int> lstEnableGroupKey = Singleton<ServerDataMgr>.Instance.GetDisabledLandGroupLst();

        // The castle level gates every group; without a castle entity the pass ends with a warning
        // and no effect changes.
        CityEntity city = CityMgr.GetEntitySingle(BuildType.Castle);
        if (city == null)
        {
            Debuger.LogWarning("UnlockLandGroupMediator HandleShowLandGroupUnlockWin() ChengBao Is Null : ");
            return;
        }
        int chengBaoLv = city.EntityVO.Level;

        // A missing table row or unlock effect for any group ends the whole pass, so later groups
        // keep their previous effect state.
        for (int i = 0; i < lstEnableGroupKey.Count; i++)
        {
            BuildPositionGroupPB landData = TableDataMgr.GetTable<BuildPositionGroupTable>().GetData(lstEnableGroupKey[i]);
            if (landData == null)
            {
                Debuger.LogError("UnlockLandGroupMediator HandleShowLandGroupUnlockWin() No Find Correct Data! " + lstEnableGroupKey[i]);
                return;
            }

            AreaGroup areaGroup = Singleton<AreaGroupMgr>.Instance.GetAreaGroup(lstEnableGroupKey[i].ToString());
            if (areaGroup.UnlockEffect == null)
            {
                Debuger.LogError("UnlockLandGroupMediator EnableForestParticleEffect() No Find unlockeffect!" + lstEnableGroupKey[i].ToString());
                return;
            }

            // The effect shows once the castle level reaches the group's OpenLv, e.g. castle 5
            // with OpenLv 5 shows it, while OpenLv 6 hides it.
            if (chengBaoLv >= landData.OpenLv)
            {
                areaGroup.UnlockEffect.gameObject.SetActive(true);
            }
            else
            {
                areaGroup.UnlockEffect.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 处理显示解锁区域弹框
    /// </summary>
    /// <param name="strLandGroupID"></param>
    private void HandleShowLandGroupUnlockWin(string strLandGroupID)
    {
        // A non-numeric ID is logged and dropped before any state changes.
        int landGroupID = 0;
        if (!int.TryParse(strLandGroupID, out landGroupID))
        {
            Debuger.LogError("UnlockLandGroupMediator HandleShowLandGroupUnlockWin() can not try parse to Int!" + strLandGroupID);
            return;
        }

        UnlockLandGroupStateVO vo = new UnlockLandGroupStateVO();
        vo.strLandGroupID = landGroupID.ToString();
        vo.strTrigger = UnlockLandGroupTrigger.strToGrey;

        // The group is greyed before the level check, so it stays grey even when the window does
        // not open.
        AppFacade.Instance.SendNotification<UnlockLandGroupStateVO>("change_land_group_state", vo);

        BuildPositionGroupPB landData = TableDataMgr.GetTable<BuildPositionGroupTable>().GetData(landGroupID);
        if(landData == null)
        {
            Debuger.LogError("UnlockLandGroupMediator HandleShowLandGroupUnlockWin() No Find Correct Data! " + landGroupID);
            return;
        }


        CityEntity city = CityMgr.GetEntitySingle(BuildType.Castle);
        if(city == null)
        {
            Debuger.LogError("UnlockLandGroupMediator HandleShowLandGroupUnlockWin() ChengBao Entity Is Null");
            return;
        }

        // Below the required castle level, only a toast naming OpenLv is shown; the proxy and the
        // window are not touched.
        if(city.EntityVO.Level < landData.OpenLv )
        {
            Singleton<UIMgr>.Instance.Toast(string.Format(UIUtil.XLAT("NeedCastleLvNum"), landData.OpenLv));
            return;
        }

        UnlockLandGroupProxy proxy = AppFacade.Instance.RetrieveProxy(UnlockLandGroupProxy.NAME) as UnlockLandGroupProxy;
        // The window reads these three values in its Start, so they must be set before the push;
        // the confirm request later sends curLandGroupID.
        proxy.curLandGroupID = landGroupID;
        proxy.curChengBaoLv = city.EntityVO.Level;
        proxy.curLandGroupData = landData;

        // Loading is asynchronous: View is assigned and the listeners are added only inside this
        // callback.
        Singleton<UIMgr>.Instance.PushUIAsync<UnlockLandGroupWindow>("Prefabs/UI/Panel/UnlockLandGroup/OpenLandGroup Panel", delegate (UnlockLandGroupWindow view)
        {
            View = view;
            AddEvent();
        });
    }

    /// <summary>
    /// 处理取消按钮点击事件
    /// </summary>
    private void OnCancelClick()
    {
        if (View)
        {
            Singleton<UIMgr>.Instance.PopUI(View);
        }
    }

    /// <summary>
    /// 处理关闭窗口事件
    /// </summary>
    private void OnCloseWin()
    {
        // Listeners are removed before View is cleared, because RemoveEvent reaches them through
        // View.
        RemoveEvent();
        View = null;
    }

    /// <summary>
    /// 处理确定按钮点击事件
    /// </summary>
    /// <param name="bResEnough"></param>
    private void OnConfirmClick(bool bResEnough)
    {
        // bResEnough comes from the window's comparison of owned and needed amounts. Only when it
        // is true is the request sent, and the window then stays open until the
        // open_new_land_group reply pops it.
        if (bResEnough)
        {
            BaseProxy<UnlockLandGroupProxy>.Instance.SendUnlockLandGroupReq();
        }
        else
        {
            // Otherwise the window closes and a shortage toast is shown; no request is made.
            OnCancelClick();
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("UnderRes"));
        }
    }

    #endregion
}
