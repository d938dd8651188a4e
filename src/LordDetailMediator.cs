/*
 * Drives the lord detail window through PureMVC notifications. A show notification stores the
 * requested user id and sets the open flag on LordDataCenter. For the player's own id it also
 * requests lord details and active equipment. The detail response then pushes the window, attaches
 * its button listeners and fills it. Later notifications for name, icon, power, experience and
 * equipment touch the window only while View is set. PreClose removes the listeners and clears
 * View.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class LordDetailMediator : BaseMediator<LordDetailMediator, LordDetailWindow>
{
    /// <summary>
    /// Each show request sets this id. Detail responses fill the window only when it equals the
    /// current user id, and the profile button passes it on.
    /// </summary>
    private int userIDThisWindow;

    public LordDetailMediator() : base(null)
    {

    }

    #region 添加事件
    /// <summary>
    /// Every name added here has a matching removal in RemoveEvent. A new button needs both, or its
    /// listener stays attached after the window closes.
    /// </summary>
    private void AddEvent()
    {
        if (View)
        {
            //关闭上一个窗口
            View.AddListener("PreClose", OnPreClose);
            //点击领主信息按钮
            View.AddListener("lordProfile", OnLordProfileClick);
            //点击排行榜按钮
            View.AddListener("rank", OnRankClick);
            //点击系统设置按钮
            View.AddListener("setting", OnSettingClick);
            //点击技能按钮
            View.AddListener("skill", OnSkillClick);
        }
    }
    #endregion

    #region 移除事件
    private void RemoveEvent()
    {
        if (View)
        {
            View.RemoveListener("PreClose", OnPreClose);
            View.RemoveListener("lordProfile", OnLordProfileClick);
            View.RemoveListener("rank", OnRankClick);
            View.RemoveListener("setting", OnSettingClick);
            View.RemoveListener("skill", OnSkillClick);
        }
    }
    #endregion

    #region 关闭上一个窗口的时候
    /// <summary>
    /// Listeners are removed before View is cleared because RemoveEvent reaches them through View.
    /// Swapping the two steps would skip the removal.
    /// </summary>
    private void OnPreClose()
    {
        RemoveEvent();

        View = null;
    }
    #endregion

    #region 监听的事件
    /// <summary>
    /// HandleNotification switches only on these names, so each case it handles must also be listed
    /// here.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> lst = new List<string>();
        lst.Add(LordDetailProxy.MSG_SHOW_LORD_DETAIL_WIN);
        lst.Add(LordDetailProxy.MSG_QUERY_LORD_DETAIL_RESP);
        lst.Add(LordDetailProxy.MSG_CHANGE_NAME_RESP);
        lst.Add(LordDetailProxy.MSG_UPDATE_LORD_ACTIVE_EQUIP_LIST);
        lst.Add(LordDetailProxy.MSG_QUERY_OTHER_LORD_ACTIVE_EQUIP_LIST);
        lst.Add(LordDetailProxy.MSG_UPDATE_LORD_ICON);
        lst.Add(LordDetailProxy.MSG_UPDATE_LORD_POWER);
        lst.Add(LordDetailProxy.MSG_UPDATE_LORD_EXP);
        return lst;
    }
    #endregion

    #region 处理事件
    public override void HandleNotification(INotification notification)
    {
        // Cases that call Receive hand a typed payload to their handler. The equipment and icon
        // cases take no payload and call their handlers directly.
        switch (notification.Name)
        {
            //开启领主详细信息界面
            case LordDetailProxy.MSG_SHOW_LORD_DETAIL_WIN:
                notification.Receive<int>(HandleShowLordDetailWin);
                break;

            //  查询领主详情返回
            case LordDetailProxy.MSG_QUERY_LORD_DETAIL_RESP:
                notification.Receive<LordDetailVO>(HandleQueryLordDetailResp);
                break;

            //  改名字返回
            case LordDetailProxy.MSG_CHANGE_NAME_RESP:
                notification.Receive<string>(HandleChangeNameResp);
                break;

            //  查询领主佩戴装备列表返回
            case LordDetailProxy.MSG_UPDATE_LORD_ACTIVE_EQUIP_LIST:
                // Own equipment redraws with false and another lord's equipment with true, both in
                // the same window.
                HandleQueryLordActiveEquipListResp();
                break;

            //  更新聊天角色一的装备
            case LordDetailProxy.MSG_QUERY_OTHER_LORD_ACTIVE_EQUIP_LIST:
                HandleQueryOtherLordActiveEquipListResp();
                break;

            //  更改头像
            case LordDetailProxy.MSG_UPDATE_LORD_ICON:
                HandleUpdateLordIcon();
                break;

            case LordDetailProxy.MSG_UPDATE_LORD_POWER:
                notification.Receive<int>(HandleUpdateLordPower);
                break;

            case LordDetailProxy.MSG_UPDATE_LORD_EXP:
                notification.Receive<int, int>(HandleUpdateLordExp);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// A null payload is logged and ignored before any window is opened.
    /// </summary>
    private void HandleQueryLordDetailResp(LordDetailVO vo)
    {
        if (vo == null)
        {
            Debuger.LogError("LordDetailMediator HandleQueryLordDetailResp() vo is null!");
            return;
        }

        //  打开领主详情界面(来自广播或者英雄界面的主动请求)
        if (View == null && Singleton<LordDataCenter>.Instance.isOpenLordDetailWindow)
        {
            // The window is created only when none is open and a show request is pending. Clearing
            // the flag afterwards stops later detail responses from opening it again.
            View = Singleton<UIMgr>.Instance.PushUI<LordDetailWindow>("Prefabs/UI/Panel/LordDetail/LordDetail Panel", UIMgr.Layer.UI);
            AddEvent();
            //  处理了就不响了
            Singleton<LordDataCenter>.Instance.isOpenLordDetailWindow = false;
        }

        // With no window open and no pending request, the response is dropped.
        if (View == null)
        {
            return;
        }
        // Only the player's own details are shown. If the stored id is someone else's, the data is
        // logged, not displayed.
        if (Singleton<UserDataMgr>.Instance.UserID == userIDThisWindow)
        {
            View.InitWindow(vo);
        }
        else
        {
            Debuger.LogError(string.Format("LordDetailWindow's UserID:{0} is not player self id:{1}, wierd!!!", userIDThisWindow, Singleton<UserDataMgr>.Instance.UserID));
        }
    }

    /// <summary>
    /// The flag is set before the requests go out so that the coming detail response opens the
    /// window. For another user's id nothing is requested and an error is logged, but the id and
    /// the flag stay set.
    /// </summary>
    private void HandleShowLordDetailWin(int userID)
    {
        userIDThisWindow = userID;

        Singleton<LordDataCenter>.Instance.isOpenLordDetailWindow = true;
        bool isSelf = Singleton<UserDataMgr>.Instance.IsSelf(userIDThisWindow);
        if (isSelf)
        {
            //  查询玩家自己
            BaseProxy<LordDetailProxy>.Instance.SendQueryLordDetailReq(userIDThisWindow);

            //  拉取装备
            BaseProxy<EquipProxy>.Instance.SendActiveEquipsReq();
        }
        else
        {
            Debuger.LogError(string.Format("HandleShowLordDetailWin LordDetailWindow's UserID:{0} is not player self id:{1}, wierd!!!", userID, Singleton<UserDataMgr>.Instance.UserID));
        }
    }

    /// <summary>
    /// 领主信息
    /// </summary>
    private void OnLordProfileClick()
    {
        // Sends on the id of the lord this window was opened for.
        AppFacade.Instance.SendNotification("show_lord_profile_win", userIDThisWindow);
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    private void OnRankClick()
    {
        AppFacade.Instance.SendNotification("show_rank_main_win");
    }




    /// <summary>
    /// This handler and the ones below check View, because notifications can still arrive after
    /// PreClose has cleared it.
    /// </summary>
    private void HandleChangeNameResp(string name)
    {
        if (View)
        {
            View.UpdateName(name);
        }
    }

    private void HandleQueryLordActiveEquipListResp()
    {
        if (View)
        {
            View.UpdateActiveEquipList(false);
        }
    }

    private void HandleQueryOtherLordActiveEquipListResp()
    {
        if (View)
        {
            View.UpdateActiveEquipList(true);
        }
    }

    private void HandleUpdateLordIcon()
    {
        if (View)
        {
            View.UpdateHeroTexture();
        }
    }

    private void HandleUpdateLordPower(int power)
    {
        if (View)
        {
            View.UpdateLordPower(power);
        }
    }

    /// <summary>
    /// Experience and its maximum arrive together as one two-value payload.
    /// </summary>
    private void HandleUpdateLordExp(int exp, int maxExp)
    {
        if (View)
        {
            View.UpdateLordExp(exp, maxExp);
        }
    }

    /// <summary>
    /// 系统设置
    /// </summary>
    private void OnSettingClick()
    {
        AppFacade.Instance.SendNotification("show_system_set_wnd");
    }

    /// <summary>
    /// 技能
    /// </summary>
    private void OnSkillClick()
    {
        //  发请求拉数据
        BaseProxy<LordTalentProxy>.Instance.SendQueryTalentListReq();

        // The talent list request goes out first, then the talent window is asked to show.
        AppFacade.Instance.SendNotification("show_lord_talent_window");
    }
    #endregion
}
