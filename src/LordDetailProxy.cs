/*
 * Sends lord requests on the game connection, turns each response into a view object and
 * broadcasts it as a notification. OnRegister pairs five request types with response handlers.
 * Several Send methods take their payload from LordDataCenter: the pending name, the pending icon
 * id, or the attribute id groups for the record query. Handlers update UserDataMgr, LordDataCenter
 * or EquipDataMgr before notifying, so listeners read data that is already updated. LordDetailVO
 * is the payload for the player's own lord.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class LordDetailProxy : BaseProxy<LordDetailProxy>
{
    //自己
    public const string MSG_SHOW_LORD_DETAIL_WIN = "show_lord_detail_win";
    /// <summary>
    /// LordDetailMediator lists and switches on these constants, so their values only need to stay
    /// unique.
    /// </summary>
    public const string MSG_QUERY_LORD_DETAIL_RESP = "query_lord_detail_resp";
    public const string MSG_CHANGE_NAME_RESP = "change_name_resp";
    public const string MSG_UPDATE_LORD_ACTIVE_EQUIP_LIST = "UPDATE_LORD_ACTIVE_EQUIP_LIST";
    public const string MSG_UPDATE_LORD_ICON = "update_lord_icon_data";
    public const string MSG_UPDATE_LORD_POWER = "update_lord_power";
    public const string MSG_UPDATE_LORD_EXP = "update_lord_exp";

    //其他人
    public const string MSG_QUERY_OTHER_LORD_DETAIL_RESP = "query_other_lord_detail_resp";
    public const string MSG_QUERY_OTHER_LORD_ACTIVE_EQUIP_LIST = "QUERY_OTHER_LORD_ACTIVE_EQUIP_LIST";

    private int test;
    public LordDetailProxy()
    {

    }

    /// <summary>
    /// base.OnRegister runs first. Each AddMapping then pairs a request type with the response type
    /// whose handler follows.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
        //查询领主详情
        AddMapping<HeroInfoReq, HeroInfoResp>(HandleQueryLordDeatilResp);
        //查询领主信息
        AddMapping<HeroRecordReq, HeroRecordResp>(HandleQueryLordRecordResp);
        //  改名
        AddMapping<ChangeNameReq, ChangeNameResp>(HandleChangeNameResp);
        //  更换头像
        AddMapping<ChangeIconReq, ChangeIconResp>(HandleChangeIconResp);
        //  查询别人详情
        AddMapping<OtherHeroInfoReq, OtherHeroInfoResp>(HandleQueryOtherLordDeatilResp);
    }

    #region 查询领主详情界面信息
    public void SendQueryLordDetailReq(int id)
    {
        var req = new HeroInfoReq();
        req.id = id;

        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// UserDataMgr is updated before the notification, so anything reading user data while handling
    /// MSG_QUERY_LORD_DETAIL_RESP sees the new values.
    /// </summary>
    private void HandleQueryLordDeatilResp(HeroInfoResp resp)
    {
        //  更新UserData
        Singleton<UserDataMgr>.Instance.UpdateUserInfo(resp);

        LordDetailVO vo = new LordDetailVO();
        vo.exp = resp.exp;
        vo.max_exp = resp.max_exp;
        vo.name = resp.name;
        vo.lv = resp.lv;
        vo.castle_lv = resp.castle_lv;
        vo.icon_id = resp.icon_id;
        vo.power = resp.power;
        // The response's id field becomes player_id in the view object.
        vo.player_id = resp.id;
        vo.union_id = resp.union_id;
        vo.union_name = resp.union_name;
        vo.kill_score = resp.kill_score;

        AppFacade.Instance.SendNotification(MSG_QUERY_LORD_DETAIL_RESP, vo);
    }
    #endregion

    #region 查询他人领主详情界面信息
    public void SendQueryOtherLordDetailReq(int id)
    {
        var req = new OtherHeroInfoReq();
        req.id = id;

        SendRequest(req, ConnectType.Game, true);
    }

    /// <summary>
    /// Unlike the own-lord response, this one has no experience fields but does carry equipment and
    /// an is_ally flag.
    /// </summary>
    private void HandleQueryOtherLordDeatilResp(OtherHeroInfoResp resp)
    {
        OtherLordDetailVO vo = new OtherLordDetailVO();
        vo.name = resp.name;
        vo.lv = resp.lv;
        vo.castle_lv = resp.castle_lv;
        vo.icon_id = resp.icon_id;
        vo.power = resp.power;
        vo.player_id = resp.id;
        vo.union_id = resp.union_id;
        vo.union_name = resp.union_name;
        vo.kill_score = resp.kill_score;
        vo.active_equips = resp.equips;
        vo.show_equips = resp.show_equips;
        vo.is_ally = resp.is_ally;

        //  保存他人装备
        Singleton<EquipDataMgr>.Instance.InitOthersActiveEquips(resp.equips);

        AppFacade.Instance.SendNotification(MSG_QUERY_OTHER_LORD_DETAIL_RESP, vo);
    }
    #endregion

    #region 查询领主信息界面数据   
    /*     这个现在是领主详情界面的最左边的属性列表(不是领主详情里的极具属性的talent tab的区分类型的属性列表)  */
    public void SendQueryLordRecordReq(int userID)
    {
        // InitAttrID rebuilds the four id groups before GetTotalList reads them. The hero
        // attribute query, holding all four groups in one list, is sent ahead of the record
        // request.
        Singleton<LordDataCenter>.Instance.InitAttrID();
        BaseProxy<HeroProxy>.Instance.SendQueryHeroAttrReq(Singleton<LordDataCenter>.Instance.GetTotalList());

        var req = new HeroRecordReq();
        req.id = userID;

        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleQueryLordRecordResp(HeroRecordResp resp)
    {
        LordPropVO vo = new LordPropVO();

        vo.id = resp.id;
        vo.win_times = resp.win_times;
        vo.lose_times = resp.lose_times;
        vo.atk_win_times = resp.atk_win_times;
        vo.atk_lose_times = resp.atk_lose_times;
        vo.def_win_times = resp.def_win_times;
        vo.def_win_rate = resp.def_win_rate;
        vo.recon_times = resp.recon_times;
        vo.kill_num = resp.kill_num;
        vo.dead_num = resp.dead_num;
        vo.heal_num = resp.heal_num;

        // This notification uses a string literal instead of a constant of this class, so
        // listeners must match that exact text.
        AppFacade.Instance.SendNotification("query_lord_profile_resp", vo);
    }
    #endregion

    /// <summary>
    /// 改名
    /// </summary>
    public void SendChangeNameReq()
    {
        var req = new ChangeNameReq();
        // The name is read from LordDataCenter, so UpdateLordName has to be called before this
        // request is sent.
        req.new_name = Singleton<LordDataCenter>.Instance.GetLordName();

        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleChangeNameResp(ChangeNameResp resp)
    {
        //  更新数据
        Singleton<UserDataMgr>.Instance.UpdateUserName(resp.new_name);

        // The server's new_name is stored and broadcast, not the pending name held in
        // LordDataCenter.
        AppFacade.Instance.SendNotification(MSG_CHANGE_NAME_RESP, resp.new_name);
    }

    /// <summary>
    /// 改头像
    /// </summary>
    public void SendChangeIconReq()
    {
        var req = new ChangeIconReq();
        // The icon id is read from LordDataCenter, so UpdateLordIconID has to run before this
        // request is sent.
        req.new_icon_id = Singleton<LordDataCenter>.Instance.GetLordIconID();

        SendRequest(req, ConnectType.Game, true);
    }

    private void HandleChangeIconResp(ChangeIconResp resp)
    {
        // LordDataCenter and UserDataMgr both take the server's icon id before
        // MSG_UPDATE_LORD_ICON makes the window redraw the portrait.
        Singleton<LordDataCenter>.Instance.UpdateLordIconID(resp.new_icon_id);
        //  特殊需求，头像可以临时更换
        Singleton<UserDataMgr>.Instance.UpdateIconID(resp.new_icon_id);

        AppFacade.Instance.SendNotification(MSG_UPDATE_LORD_ICON);
    }
}

public class LordDetailVO
{
    public string name;
    public int lv;
    public int exp;
    public int max_exp;
    public int castle_lv;
    public int icon_id;
    public int power;
    public int player_id;

    public int union_id;
    public string union_name;
    public int kill_score;

    public LordDetailVO() { }

    /// <summary>
    /// Builds the own-lord shape from another lord's data. exp and max_exp are set to 0, and the
    /// equipment and ally fields are not carried over.
    /// </summary>
    public LordDetailVO(OtherLordDetailVO vo)
    {
        name = vo.name;
        lv = vo.lv;
        exp = max_exp = 0;
        castle_lv = vo.castle_lv;
        icon_id = vo.icon_id;
        power = vo.power;
        player_id = vo.player_id;
        union_id = vo.union_id;
        union_name = vo.union_name;
        kill_score = vo.kill_score;
    }
}
