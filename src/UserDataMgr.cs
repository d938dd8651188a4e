/*
 * Holds the local player's account and profile state. It is filled from login, register and
 * profile responses and from small single-field updates. Most values are stored here. Physical,
 * PhysicalMax, FreeTime, IdlePeople and ProducePeople are read from ServerDataMgr item or
 * hero-attribute data on each access. Of these update methods, only the ShortPlayer overload of
 * UpdateUserInfo raises OnUnionIdChanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;
using Random = UnityEngine.Random;

public class UserDataMgr : Singleton<UserDataMgr>
{
    /// <summary>
    /// Raised by UpdateUserInfo(ShortPlayer) even when the union id has not changed. UpdateUnionID
    /// does not raise it.
    /// </summary>
    public event Action<int> OnUnionIdChanged; 
    #region 获取数据

    public List<GameServer> Servers { get; private set; } //服务器列表
    public int LastServer { get; private set; } //最后一次登陆并成功进入游戏的服（断线重连到哪一个服）
    public bool IsFirst { get; private set; } //是不是第一次登陆 是：true  否：false
    public int SessionID { get; private set; } //第三方登陆返回SessionID 再去链接游戏服务器 SessionID：第三方登陆服务器
    public int UserID { get; private set; } //用户ID
    public string UserName { get; private set; } //用户名字
    public int Level { get; private set; } //用户等级
    /// <summary>
    /// Nothing is cached. Each read calls into ServerDataMgr again.
    /// </summary>
    public int Physical { get { return GetItemInfo(ItemBaseType.LordPhysical); } } //体力
    public int PhysicalMax { get { return GetHeroAttr(AttrID.StrengthRestoreLimit); } } //体力上限
    public int Exp { get; private set; } //当前经验
    public int ExpMax { get; private set; } //最大经验
    public int UnionID { get; private set; } //联盟ID
    public string UnionShortName { get; private set; } //联盟简称
    public int IconID { get; private set; } //头像IconID
    public int Power { get; private set; } //总战力
    public int CastleLv { get; private set; } //城堡等级
    public int KillMonsterMaxLv { get; private set; } 
    public bool IsCreateRole { get; set; } //是否创建账号角色
    public bool IsOwnHurtSoldier { get; private set; } //是否自己翻新伤兵
    public int FreeTime { get { return GetHeroAttr(AttrID.BuildFreeTime); } }     //建筑加速免费时间
    public int IdlePeople { get { return GetItemInfo(ItemBaseType.IdlePeople); } }     //空闲人口
    public int ProducePeople { get { return GetItemInfo(ItemBaseType.ProducePeople); } }     //可生产人口
    #endregion
    #region 初始化信息
    /// <summary>
    /// 获取道具数值
    /// </summary>
    /// <param name="itemBaseType"></param>
    /// <returns></returns>
    public int GetItemInfo(ItemBaseType itemBaseType)
    {
        return Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(itemBaseType);
    }

    public int GetHeroAttr(AttrID attrID)
    {
        int val;
        // Whatever the lookup leaves in the out variable is returned. The lookup's own return
        // value is ignored.
        Singleton<ServerDataMgr>.Instance.GetHeroAttrByID((int)attrID, out val);
        return val;
    }

    /// <summary>
    /// 更新用户登陆数据
    /// </summary>
    /// <param name="loginInfo">登陆信息</param>
    public void UpdateLoginInfo(LoginResp loginInfo)
    {
        // A null response is logged and leaves all earlier values in place.
        if(loginInfo == null)
        {
            Debuger.LogError("UpdateLoginInfo Is Error LoginInfo is null!");
            return;
        }
        // The response's list reference is stored as it is, not copied.
        Servers = loginInfo.servers;
        LastServer = loginInfo.last_server;

        IsFirst = loginInfo.is_first;
        SessionID = loginInfo.session;
        UserID = loginInfo.userid;
    }
    /// <summary>
    /// 更新用户注册数据
    /// </summary>
    /// <param name="registerInfo">注册信息</param>
    public void UpdateRegisterInfo(RegisterResp registerInfo)
    {
        if(registerInfo == null)
        {
            Debuger.LogError("UpdateRegisterInfo Is Error RegisterInfo is null!");
            return;
        }
        // Registration leaves LastServer and IsFirst at their earlier values.
        Servers = registerInfo.servers;
        SessionID = registerInfo.session;
        UserID = registerInfo.userid;
    }

    /// <summary>
    /// 更新用户基础信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void UpdateUserInfo(ShortPlayer userInfo)
    {
        if(userInfo == null)
        {
            Debuger.LogError("UpdateUserInfo Is Error UserInfo is null!");
            return;
        }
        UserID = userInfo.id;
        UserName = userInfo.name;
        Level = userInfo.level;
        Exp = userInfo.exp;
        ExpMax = userInfo.max_exp;
        UnionID = userInfo.union_id;
        IconID = userInfo.icon_id;
        KillMonsterMaxLv = userInfo.kill_level;
        // Raised only after every field is assigned, so handlers see the new values.
        if (OnUnionIdChanged != null)
        {
            OnUnionIdChanged(UnionID);
        }
    }
    /// <summary>
    /// 更新用户基础信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void UpdateUserInfo(HeroInfoResp userInfo)
    {
        if (userInfo == null)
        {
            Debuger.LogError("UpdateUserInfo Is Error UserInfo is null!");
            return;
        }
        // This overload sets CastleLv and UnionShortName but leaves UserID and UnionID unchanged.
        UserName = userInfo.name;
        Level = userInfo.lv;
        Exp = userInfo.exp;
        ExpMax = userInfo.max_exp;
        IconID = userInfo.icon_id;
        CastleLv = userInfo.castle_lv;
        UnionShortName = userInfo.union_name;
    }

    public void UpdateCastleLv(BuildInfo buildInfo)
    {
        if(buildInfo == null)
            return;
        BuildLvPB castleLvPb = TableDataMgr.GetTable<BuildLvTable>().GetData(buildInfo.config_id);
        // Only a level entry whose building type is Castle changes CastleLv. Other buildings and
        // missing entries are ignored.
        if(castleLvPb != null && castleLvPb.BuildType == (int)BuildType.Castle)
        {
            CastleLv = castleLvPb.lv;
        }
    }

    /// <summary>
    /// 刷新IconID
    /// </summary>
    /// <param name="id"></param>
    public void UpdateIconID(int id)
    {
        IconID = id;
    }

    /// <summary>
    /// 刷新UnionID
    /// </summary>
    /// <param name="id"></param>
    public void UpdateUnionID(int id)
    {
        UnionID = id;
    }

    /// <summary>
    /// 刷新用户名字
    /// </summary>
    /// <param name="name"></param>
    public void UpdateUserName(string name)
    {
        UserName = name;
    }

    /// <summary>
    /// 刷新总战力
    /// </summary>
    /// <param name="power"></param>
    public void UpdatePower(int power)
    {
        Power = power;
    }

    /// <summary>
    /// 是否主角自己
    /// </summary>
    /// <param name="id"></param>
    public bool IsSelf(int id)
    {
        // Before any UserID has been set it is 0, so IsSelf(0) returns true.
        return id == UserID;
    }

    /// <summary>
    /// 刷新是否翻新伤兵
    /// </summary>
    /// <param name="isOwn"></param>
    public void UpdateOwnHurtSoldier(bool isOwn)
    {
        IsOwnHurtSoldier = isOwn;
    }

    #endregion

}
