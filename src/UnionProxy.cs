/*
 * Client-side network layer for the union (alliance) feature. Each Send method builds a protobuf
 * request and sends it on the Game connection, and OnRegister binds each response type and each
 * server push to a private handler. Handlers write results into shared singletons (UnionDataMgr
 * with its TechDataMgr and BasicData, UnionMemberDataCenter, UnionHelper) and then update the UI,
 * either by calling a mediator instance or by sending a named notification through AppFacade.
 * Where a handler does both, it stores the data before refreshing the view, so the view reads
 * current values. Several handlers chain into SendUnionReq, whose response stores the union info
 * and asks for the main union window.
 */
using UnityEngine;
using System.Collections.Generic;
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class UnionProxy : BaseProxy<UnionProxy>
{
	public UnionProxy()
	{
	}

	/// <summary>
	/// Reads the player's current gold from ServerDataMgr by item base type; nothing is cached
	/// here, so each call returns whatever is stored at that moment.
	/// </summary>
	public int GetCurGold()
	{
		return Singleton<ServerDataMgr>.Instance.GetItemInfoBaseNum(ItemBaseType.Gold);
	}

	//获取创建联盟消耗金币
	public int GetCurConsumeGold()
	{
		// Looks up the "create_union" args row, whose Value is text and must be parsed. For
		// example, Value "500" returns 500, while a non-numeric Value such as "abc" makes TryParse
		// fail and the method returns 0.
		ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("create_union");
		int result;
		if (int.TryParse(data.Value, out result))
		{
			return result;
		}
		return 0;
	}

	//获取改变名字消耗金币
	public int GetChangeNameGold()
	{
		// Same parse-or-zero pattern as GetCurConsumeGold, reading the "modify_union_name" args
		// row.
		ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("modify_union_name");
		int result;
		if (int.TryParse(data.Value, out result))
		{
			return result;
		}
		return 0;
	}

	//获取改变简称消耗金币
	public int GetChangeShortNameGold()
	{
		// Reads the "modify_union_name" args row and parses it the same way; unparsable text
		// yields 0.
		ArgsPB data = TableDataMgr.GetTable<ArgsTable>().GetDataByName("modify_union_name");
		int result;
		if (int.TryParse(data.Value, out result))
		{
			return result;
		}
		return 0;
	}

	//通信是双向一对一，我接受请求了，并不代表一定有响应
	//类似于C#管理器模式，事件机制等，注册响应对应的请求
	public override void OnRegister()
	{
		// Each AddMapping pairs a request type with the handler for its response. A Send method
		// here only sends, and any reply arrives later through the handler bound in this list.
		AddMapping<CreateUnionReq, CreateUnionResp>(HandleCreateUnionResp);
		AddMapping<UnionListReq, UnionListResp>(HandleSearchUnionResp);
		AddMapping<ApplyReq, ApplyResp>(HandleApplyResp);
		AddMapping<MyUnionReq, MyUnionResp>(HandleUnionResp);
		AddMapping<UnionMembersReq, UnionMembersResp>(HandUnionMemberResp);
		AddMapping<PermissionDistributeReq, PermissionDistributeResp>(HandUnionPermisssionResp);
		AddMapping<PermissionModifyReq, PermissionModifyResp>(HandPermissionModifyResp);
		AddMapping<UnionAttrModifyReq, UnionAttrModifyResp>(HandUnionAttrModifyResp);
		AddMapping<CurRequirementReq, CurRequirementResp>(HandCurRequirementResp);
		AddMapping<UnionRevokeSpecialGradeReq, UnionRevokeSpecialGradeResp>(HandRevocationSpecialGradeResp);
		AddMapping<UnionAppointSpecialGradeReq, UnionAppointSpecialGradeResp>(HandAppointSpecialGradeResp);
		AddMapping<ConditionModifyReq, ConditionModifyResp>(HandleConditionModifyResp);
        AddMapping<PlayerListForUnionReq, PlayerListForUnionResp>(HandlePlayerListForUnionResp);
        AddMapping<ModifyNormalGradeNameReq, ModifyNormalGradeNameResp>(HandleModifyNormalGradeNameResp);
        AddMapping<QuitUnionReq, QuitUnionResp>(HandQuitUnionResp);
        AddMapping<ModifyPlayerNormalGradeReq, ModifyPlayerNormalGradeResp>(HandModifyPlayerNormalGradeResp);
        AddMapping<UnionKickOutMemberReq, UnionKickOutMemberResp>(HandUnionKickOutMemberResp);
        AddMapping<UnionChangeLeaderReq, UnionChangeLeaderResp>(HandTransferLeaderResp);
        AddMapping<InvitationReq, InvitationResp>(HandInvitationResp);
        AddMapping<ReplyInvitationReq, ReplyInvitationResp>(HandReplyInvitationResp);
        AddMapping<ApplyListReq, ApplyListResp>(HandApplyListResp);
        AddMapping<ExamineReq, ExamineResp>(HandExamineResp);
        AddMapping<HistoryNoticeReq, HistoryNoticeResp>(HandHistoryAnnounceResp);
        AddMapping<UnionShopItemListReq, UnionShopItemListResp>(HandUnionShopItemListResp);
        AddMapping<SellOutReq, SellOutResp>(HandSellOutResp);
        AddMapping<BuyInReq, BuyInResp>(HandBuyInResp);
        AddMapping<UnionTechLevelInfoReq, UnionTechLevelInfoResp>(HandleUnionTechLevelInfoResp);
        AddMapping<UnionTechDonateReq, UnionTechDonateResp>(HandleUnionTechDonateResp);
        AddMapping<UnionTechLevelUpReq, UnionTechLevelUpResp>(HandleUnionTechLevelUpResp);
        AddMapping<UnionTechRecommendReq, UnionTechRecommendResp>(HandleUnionTechRecommendResp);
        AddMapping<ClearDonateCdReq, ClearDonateCdResp>(HandleClearDonateCdResp);
        AddMapping<UnionInformationReq, UnionInformationResp>(HandUnionInformationResp);
        AddMapping<InviteTransToBaseReq, InviteTransToBaseResp>(HandInviteTransToBaseResp);

        // Push listeners handle messages the server sends without a request, such as invite lists,
        // union info changes, own permission changes, grade names, tech changes and relocation
        // invites.
        AddPushListen<PushInviteList>(HandPushInviteList);
		AddPushListen<UnionInfoChangePush>(HandUnionInfoChangePush);
		AddPushListen<PermissionPush>(HandUnionMyMessageChangePush);
		AddPushListen<UnionNormalGradePush>(HandUnionNormalGradePush);
        AddPushListen<UnionTechChangePush>(HandleUnionTechChangePush);
        AddPushListen<ReceiveTransToBasePush>(HandleReceiveTransToBasePush);

        // Help flow: requests to help one member or all members. The push listeners that follow
        // add or remove help entries, first for other members' buildings and then for the player's
        // own.
        AddMapping<HelpMemberReq, HelpMemberResp>(HandHelpMemberResp);
        AddMapping<HelpAllMemberReq, HelpAllMemberResp>(HandHelpAllMemberResp);

        AddMapping<ApplyHelpReq, ApplyHelpResp>(HandleApplyHelpResp);
        AddPushListen<UpdateMemberHelpPush>(HandUpdateMemberHelpPush);
        AddPushListen<RemoveMemberHelpPush>(HandRemoveMemberHelpPush);

        AddPushListen<UpdateSelfHelpPush>(HandleUpdateSelfHelpPush);
        AddPushListen<RemoveSelfHelpPush>(HandleRemoveSelfHelpPush);
    }
	
	/// <summary>
	/// A tech push replaces the stored tech data with the pushed list, then redraws the tech tree
	/// so it shows the server's values.
	/// </summary>
	private void HandleUnionTechChangePush(UnionTechChangePush push)
	{
		Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateAllTechData(push.infos);
		
		BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>.Instance.RefreshView();
	}
	
	/// <summary>
	/// Empty request; the response carries the player's score, every tech entry and the donation
	/// window.
	/// </summary>
	public void SendUnionTechLevelInfoReq()
	{
		UnionTechLevelInfoReq req = new UnionTechLevelInfoReq();
		
		SendRequest<UnionTechLevelInfoReq>(req, ConnectType.Game, true);
	}
	
	private void HandleUnionTechLevelInfoResp(UnionTechLevelInfoResp resp)
	{
		// Stores the score, tech list and donation window before the refresh so the tech tree
		// reads the new values.
		Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore = resp.self_score;
		Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateAllTechData(resp.infos);
        Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateDonateTime(resp.donate_begin_time, resp.donate_end_time, resp.can_donate);
        
        BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>.Instance.RefreshView();
	}
	
	////////////////////////联盟科技
	public void SendUnionTechDonateReq(int techId, int index = 0)
	{
		// index defaults to 0 when the caller passes only a tech id; both values go into the
		// request as tech_id and donate_index.
		UnionTechDonateReq req = new UnionTechDonateReq();
		
		req.tech_id = techId;
		req.donate_index = index;
		
		SendRequest<UnionTechDonateReq>(req, ConnectType.Game, true);
	}
	
	private void HandleUnionTechDonateResp(UnionTechDonateResp resp)
	{
		// After a donation, the score and donation window are stored first, then the single
		// changed tech. Both the tech tree and the donate popup are refreshed because each shows
		// these values.
		Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore = resp.self_score;
		Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateDonateTime(resp.donate_begin_time, resp.donate_end_time, resp.can_donate);
        Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateOneTechData(resp.info);
		
		BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>.Instance.RefreshView();
		BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.RefreshView();
	}
	
	public void SendUnionTechLevelUpReq(int techId)
	{
		// Sends only the tech id; the response's info replaces that one tech entry.
		UnionTechLevelUpReq req = new UnionTechLevelUpReq();
		req.tech_id = techId;
		
		SendRequest<UnionTechLevelUpReq>(req, ConnectType.Game, true);
	}
	
	private void HandleUnionTechLevelUpResp(UnionTechLevelUpResp resp)
	{
		// Updates just the returned tech rather than the whole list, then redraws the tree.
		Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateOneTechData(resp.info);
		BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>.Instance.RefreshView();
	}
	
	public void SendUnionTechRecommendReq(int techId, bool isRecommend)
	{
		// isRecommend is passed straight through. The recommend_id in the response becomes the
		// stored RecommendTechId.
		UnionTechRecommendReq req = new UnionTechRecommendReq();
		req.tech_id = techId;
		req.is_recommend = isRecommend;
		
		SendRequest<UnionTechRecommendReq>(req, ConnectType.Game, true);
	}
	
	private void HandleUnionTechRecommendResp(UnionTechRecommendResp resp)
	{
		// Stores the server's recommended id rather than the requested one, so the UI matches what
		// the server returned. Both views that show the recommendation are refreshed.
		Singleton<UnionDataMgr>.Instance.TechDataMgr.RecommendTechId = resp.recommend_id;
		BaseMediator<UnionTechTreeMediator, UnionTechTreeWindow>.Instance.RefreshView();
		BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.RefreshView();
	}
	
	public void SendClearDonateCdReq()
	{
		// Asks to clear the donation cooldown; the response brings the new donate times.
		ClearDonateCdReq req = new ClearDonateCdReq();
		
		SendRequest<ClearDonateCdReq>(req, ConnectType.Game, true);
	}
	
	private void HandleClearDonateCdResp(ClearDonateCdResp resp)
	{
		// Sends the gold speed-up notification first, then stores the new donate window and
		// redraws the donate popup.
		AppFacade.Instance.SendNotification("gold_coin_acce_resp");
		
		Singleton<UnionDataMgr>.Instance.TechDataMgr.UpdateDonateTime(resp.donate_begin_time, resp.donate_end_time, resp.can_donate);
		
		BaseMediator<UnionDonateMediator, UnionDonatePopup>.Instance.RefreshView();
	}
	///////////////////////////////

	//发送创建联盟协议
	public void SendCreateUnionReq(bool isTest, int lang, string name, string shortName, string desc)
	{
		CreateUnionReq req = new CreateUnionReq();

		// isTest is sent as is_test. The response echoes it, and HandleCreateUnionResp uses it to
		// tell a name check from an actual creation.
		req.is_test = isTest;
		req.lang = lang;
		req.name = name;
		req.short_name = shortName;
		req.desc = desc;

		SendRequest<CreateUnionReq>(req, ConnectType.Game, true);
	}

	//响应联盟协议
	private void HandleCreateUnionResp(CreateUnionResp resp)
	{
		// Decision order: a non-test response with a nonzero union_id means the union exists, and
		// SendUnionReq fetches it. Otherwise test_code picks the result: 1401, 1402 and 1403 each
		// show a toast, and 0 sends "create_union_resp" to the creation view. For example, is_test
		// true with test_code 0 reaches the last branch, and any other code does nothing.
		if(!resp.is_test && (resp.union_id != 0))		//创建联盟成功（测试，联盟ID）,收到创建联盟成功的消息，说明创建成功了，跳转到联盟主界面
		{
			Debuger.Log("创建成功，跳到联盟主界面");
			SendUnionReq();
		}
		else if (resp.test_code == 1401)	//简称重复
        {
			Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("GuildAbbreviationRepetition"));
        }
		else if (resp.test_code == 1402)	//名称重复
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("GuildNameRepetition"));
        }
		else if (resp.test_code == 1403)	//宣言敏感
        {
            Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("DeclarationViolation"));
        }
		else if(resp.test_code == 0)		//创建联盟name、simple_name、declaration合法性返回
		{
			AppFacade.Instance.SendNotification("create_union_resp");//UnionCreateView那里等着呢
		}
		
	}

	//搜索联盟请求
	public void SendSerachUnionReq(string name, int page = 0)
	{
		// keyword and page are sent as given, with page defaulting to 0; the result goes straight
		// to the search window.
		UnionListReq req = new UnionListReq();

		req.keyword = name;
		req.page = page;

		SendRequest<UnionListReq>(req, ConnectType.Game, true);
	}

	//处理返回信息
	private void HandleSearchUnionResp(UnionListResp resp)
	{
		// Hands the raw response to the search mediator; no data is stored here.
		BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance.OnSearchResp(resp);
	}

	//发送申请加入联盟请求
	public void SendApplyReq(int guildId)
	{
		ApplyReq req = new ApplyReq();
		// guildId is sent as union_id.
		req.union_id = guildId;

		SendRequest<ApplyReq>(req, ConnectType.Game, true);
	}

	//处理申请加入联盟返回信息
	private void HandleApplyResp(ApplyResp resp)
	{
		// The search window always gets the apply result first. Only the PASS state goes on to
		// fetch union info and both gift lists.
		BaseMediator<UnionSearchMediator, UnionSearchWindow>.Instance.OnApplyResp(resp);

		//如果成功加入联盟，请求联盟信息，弹出联盟主界面
		if (resp.apply_state == ApplyResp.APPLY_STATE.PASS)	
		{
			Debuger.Log("加入成功,弹到联盟主界面");
			SendUnionReq();

            // After joining, the personal and union gift lists are requested through
            // UnionGiftProxy alongside the union info.
            BaseProxy<UnionGiftProxy>.Instance.SendQueryPersonalGiftListReq();
            BaseProxy<UnionGiftProxy>.Instance.SendQueryUnionGiftListReq();
        }
	}

    //接收到邀请列表
    private void HandPushInviteList(PushInviteList push)
    {
        //发送通知显示
        Singleton<UnionHelper>.Instance.beInvitedNum = push.unions.Count;
        // Before this notification goes out, UnionHelper.beInvitedNum is set to the number of
        // inviting unions in the push, so listeners can read the count.
        AppFacade.Instance.SendNotification<PushInviteList>("net_invitelist_push", push);
    }

    //发送请求我的联盟
    public void SendUnionReq()
	{
		// Empty request. Creation, joining and accepting an invite all call this to load the
		// player's union.
		MyUnionReq req = new MyUnionReq();
		SendRequest<MyUnionReq>(req, ConnectType.Game, true);
	}

	//请求我的联盟返回
	private void HandleUnionResp(MyUnionResp resp)
	{
		UnionInfo info = resp.info;
		// The union info is stored in UnionDataMgr before "show_union_main_wnd" is sent, so the
		// window can rely on stored data as well as the info passed with the notification.
		Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(info);
		
		//打开联盟主界面
 		AppFacade.Instance.SendNotification("show_union_main_wnd", info);
	}

	//成员请求
	public void SendUnionMemberReq()
	{
		// Empty request for the member list.
		UnionMembersReq req = new UnionMembersReq();
		SendRequest<UnionMembersReq>(req, ConnectType.Game, true);
	}
	//获取成员Response
	private void HandUnionMemberResp(UnionMembersResp resp)
	{
		// Clears the member data center before the member window is told to show the response, so
		// old members are not mixed with the new list.
		Singleton<UnionMemberDataCenter>.Instance.ClearData();
		//打开成员界面，显示数据				
		AppFacade.Instance.SendNotification("show_union_menmber_wnd", resp);       
	}

	//发送所有职务信息请求
	public void SendUnionPermisssionReq()
	{
		PermissionDistributeReq req = new PermissionDistributeReq();
		// Requests all position assignments; the response is forwarded as the
		// "union_permisssionresp" notification.
		SendRequest<PermissionDistributeReq>(req, ConnectType.Game, true);
	}
	//获得所有职务response
	private void HandUnionPermisssionResp(PermissionDistributeResp resp)
	{
		AppFacade.Instance.SendNotification("union_permisssionresp", resp);
	}

	//权限数据修改请求
	public void SendPermissionModifyReq()
	{
		PermissionModifyReq req = new PermissionModifyReq();
		// The request actually sent is the object returned by GetDIC on
		// UnionPermisssionDataCenter, so the permissions collected there are what reach the
		// server.
		req = Singleton<UnionPermisssionDataCenter>.Instance.GetDIC();
		SendRequest<PermissionModifyReq>(req, ConnectType.Game, true);
	}
	//权限数据修改Response
	public void HandPermissionModifyResp(PermissionModifyResp resp)
	{
		// Only notifies; the response contents are not read.
		AppFacade.Instance.SendNotification("repatr_permisssion_resp");
	}

	//加入联盟条件设置修改请求
	public void SendConditionModifyReq(int level, int power, bool check)
	{
		ConditionModifyReq req = new ConditionModifyReq();
		// Join conditions are sent as city_level (minimum city level), power, and check_apply
		// (whether applications need approval).
		req.city_level = level;
		req.power = power;
		req.check_apply = check;

		SendRequest<ConditionModifyReq>(req, ConnectType.Game, true);
	}
	//加入联盟条件设置修改Response
	private void HandleConditionModifyResp(ConditionModifyResp resp)
	{
		// Tells the condition popup its save succeeded; the response fields are not used.
		BaseMediator<UnionSetConditionMediator, UnionSetConditionPopup>.Instance.OnSaveBtnResp();
	}


	public void SendUnionAttrModifyReq(UnionAttrType type, string value)
	{
		// Builds one type/value pair. value is a string for every attribute type, so callers pass
		// numbers or ids as text.
		UnionAttrModifyReq req = new UnionAttrModifyReq();
		req.pair = new UnionAttrKV();
		req.pair.type = type;
		req.pair.value = value;
		SendRequest<UnionAttrModifyReq>(req, ConnectType.Game, true);
	}

	private void HandUnionAttrModifyResp(UnionAttrModifyResp resp)
	{
		// A response without a pair is ignored, because the type is needed to pick which popup to
		// notify.
		if (resp.pair == null)
			return;

		// The attribute type picks the popup whose save or OK button is waiting for the reply. A
		// type with no case matches nothing, so no popup is notified.
		switch (resp.pair.type)
		{
			case UnionAttrType.BUGLE:
                BaseMediator<UnionSetDeclarationMediator, UnionSetDeclarationPopup>.Instance.OnSaveBtnResp(); //联盟号角
				break;
            case UnionAttrType.ANNOUNCEMENT:            //联盟公告修改
                BaseMediator<UnionSetAnnouncementMediator, UnionSetAnnouncementPopup>.Instance.OnSaveBtnResp();
                break;

			case UnionAttrType.FLAG:                    //联盟旗帜修改
                BaseMediator<UnionSetFlagMediator, UnionSetFlagPopup>.Instance.OnOkBtnResp();
                break;
            case UnionAttrType.NAME:
                BaseMediator<UnionSetNameMeditor, UnionSetNamePopup>.Instance.OnOkBtnResp();
                break;
            case UnionAttrType.SHORTNAME:
                BaseMediator<UnionSetShortNameMediator, UnionSetShortNamePopup>.Instance.OnSaveBtnResp();
                break;
			case UnionAttrType.LANG:
				BaseMediator<UnionSetLanguageMediator, UnionSetLanguagePopup>.Instance.OnCheckedLanguageResp();
				break;
		}
	}


	public void SendCurRequirementReq()
	{
		// Asks for the current join conditions so the condition popup can display them.
		CurRequirementReq req = new CurRequirementReq();
		
		SendRequest<CurRequirementReq>(req, ConnectType.Game, true);
	}
	
	private void HandCurRequirementResp(CurRequirementResp resp)
	{
		// Passes the three condition values straight into the popup.
		BaseMediator<UnionSetConditionMediator, UnionSetConditionPopup>.Instance.RefreshSetConditionPopup(resp.city_level, resp.power, resp.check_apply);
	}

	//发送搜索邀请玩家数据请求
	public void SendPlayerListForUnionReq(string name,int page)
	{
		// page and keyword are sent as given to search for players to invite.
		PlayerListForUnionReq req = new PlayerListForUnionReq();
		req.page = page;
		req.keyword = name;
		SendRequest<PlayerListForUnionReq>(req,ConnectType.Game,true); 
	}
	//返回搜索邀请玩家数据请求
	private void HandlePlayerListForUnionResp(PlayerListForUnionResp resp)
	{
		// The search result goes to the invite window unchanged.
		BaseMediator<UnionManageInviteMediator, UnionManageInviteWnd>.Instance.OnSearchResp(resp);
	}
	//发送联盟职务重命名
	public void SendModifyNormalGradeNameReq(List<AttrKVString> _list)
	{
		ModifyNormalGradeNameReq req = new ModifyNormalGradeNameReq();
		// Copies every renamed grade entry into kvstring_lst; an empty list sends a request with
		// no entries.
		req.kvstring_lst.AddRange(_list);
		SendRequest<ModifyNormalGradeNameReq>(req,ConnectType.Game,true);
	}
	//联盟职务重名名返回
	private void HandleModifyNormalGradeNameResp(ModifyNormalGradeNameResp resp)
	{
		// Confirms the rename to the appellation popup; the response is not read.
		BaseMediator<UnionSetAppellationMediator, UnionSetAppellationPopup>.Instance.OnOkBtnResp();
	}
	//发送离开联盟
	public void SendQuitUnionReq( )
	{
		// Empty request to leave the union; the response only closes out the quit popup.
		QuitUnionReq req = new QuitUnionReq();
		SendRequest<QuitUnionReq>(req,ConnectType.Game,true);
	}
	//离开联盟返回
	private void HandQuitUnionResp(QuitUnionResp resp)
	{
		BaseMediator<UnionQuitMediator, UnionQuitPopup>.Instance.OnOkBtnResp();
	}
	//发起邀请请求
	public void SendInvitationReq(int id)
	{
		InvitationReq req = new InvitationReq();
		// id is sent as pid; the response handler does nothing.
		req.pid = id;
		SendRequest<InvitationReq>(req,ConnectType.Game,true);
	}
	//发起邀请返回
	private void HandInvitationResp(InvitationResp resp)
	{
		
	}

	//联盟信息修改推送
	private void HandUnionInfoChangePush(UnionInfoChangePush push)
	{
		// Stores the pushed union info before notifying, so listeners read updated data.
		Singleton<UnionDataMgr>.Instance.UpdateUnionInfo(push.info);
        AppFacade.Instance.SendNotification("net_info_change_push");
	}

	//发送普通成员修改职务请求
	public void SendModifyPlayerNormalGradeReq(int playerId,int normalGrade)
	{
		ModifyPlayerNormalGradeReq req = new ModifyPlayerNormalGradeReq();
		// One member's normal grade is changed, identified by player id.
		req.player_id = playerId;
		req.normal_grade = normalGrade;
		SendRequest<ModifyPlayerNormalGradeReq>(req,ConnectType.Game,true);
	}
	//普通成员修改职务返回
	private void  HandModifyPlayerNormalGradeResp(ModifyPlayerNormalGradeResp resp)
	{
		// Marks member data as needing an update before notifying. Grade changes, leader transfer,
		// special-grade changes and kicks all set this flag.
		Singleton<UnionMemberDataCenter>.Instance.Is_member_update = true;
		AppFacade.Instance.SendNotification("modify_player_normal_grade_resp");
	}
	//发送转让联盟请求
	public void SendTransferLeaderReq(int playerId)
	{
		UnionChangeLeaderReq req = new UnionChangeLeaderReq();
		// playerId is sent as id and names the new leader.
		req.id = playerId;
		SendRequest<UnionChangeLeaderReq>(req,ConnectType.Game ,true);
	}
	//转让联盟返回
	private void HandTransferLeaderResp(UnionChangeLeaderResp resp)
	{
		Singleton<UnionMemberDataCenter>.Instance.Is_member_update = true;
		AppFacade.Instance.SendNotification("union_change_leader_resp");
	}
	//撤销特殊职务返回
	public void HandRevocationSpecialGradeResp(UnionRevokeSpecialGradeResp resp)
	{
		// Revoking a special grade also flags member data for update before notifying.
		Singleton<UnionMemberDataCenter>.Instance.Is_member_update = true;
		AppFacade.Instance.SendNotification("union_revocation_grade_resp");
	}
	//给玩家指派特殊职务请求
	public void SendAppointSpecialGradeReq(int SpecialGradeId,int PlyerId)
	{
		UnionAppointSpecialGradeReq req = new UnionAppointSpecialGradeReq();
		// Argument order is grade first, then player id; they map to special_grade and id.
		req.special_grade = SpecialGradeId;
		req.id = PlyerId;
		SendRequest<UnionAppointSpecialGradeReq>(req,ConnectType.Game,true);
	}
	//给玩家撤销特殊职务请求
	public void SendRevocationSpecialGradeReq(int  id)
	{
		UnionRevokeSpecialGradeReq req = new UnionRevokeSpecialGradeReq();
		// id names the player whose special grade is revoked.
		req.id = id;
		SendRequest<UnionRevokeSpecialGradeReq>(req,ConnectType.Game,true);
	}
	//给玩家指派特殊职务返回
	public void HandAppointSpecialGradeResp(UnionAppointSpecialGradeResp resp)
	{
		Singleton<UnionMemberDataCenter>.Instance.Is_member_update = true;
		AppFacade.Instance.SendNotification("union_appoin_grade_resp");
	}
	//本人信息修改
	private void HandUnionMyMessageChangePush(PermissionPush push)
	{
		// Replaces the stored own-member record with the whole push object.
		Singleton<UnionMemberDataCenter>.Instance.MyMemberMsg = push;
	}
	//发送踢出成员请求
	public void SendUnionKickOutMemberReq(int id)
	{
		UnionKickOutMemberReq req = new UnionKickOutMemberReq();
		// id names the member to remove.
		req.id = id;
		SendRequest<UnionKickOutMemberReq>(req,ConnectType.Game,true);
	}
	//踢出成员返回
	private void HandUnionKickOutMemberResp(UnionKickOutMemberResp resp)
	{
		Singleton<UnionMemberDataCenter>.Instance.Is_member_update = true;
		AppFacade.Instance.SendNotification("union_kick_out_member_resp");
	}

	//联盟职务通知
	private void HandUnionNormalGradePush(UnionNormalGradePush push)
	{
		// Each pushed entry sets the display name of one normal grade. When str is string.Empty,
		// the grade label is stored instead; for example, id equal to UnionRGrade.R3 stores "R3".
		// An empty name with an id outside R1 to R5 stores nothing, and a non-empty str is stored
		// as given.
		List<AttrKVString> events = push.kvstring_lst;
		// A null list ends handling with no change.
		if(events == null)
			return;
		
		for(int i=0;i<events.Count;i++)
		{
			AttrKVString str = events[i];
			if(str.str == string.Empty)
			{
				if(str.id == (int)UnionRGrade.R1)
					Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, "R1");
				else if(str.id == (int)UnionRGrade.R2)
					Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, "R2");
				else if(str.id == (int)UnionRGrade.R3)
					Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, "R3");
				else if(str.id == (int)UnionRGrade.R4)
					Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, "R4");
				else if(str.id == (int)UnionRGrade.R5)
					Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, "R5");
			}
			else
				Singleton<UnionDataMgr>.Instance.AddUnionNormalGradeCall (str.id, str.str);
		}
	}

	
	//发送回应邀请请求
	public void SendReplyInvitationReq(int id,bool isAgree)
	{
		ReplyInvitationReq req = new ReplyInvitationReq();
		// id is the union whose invitation is answered; isAgree accepts or declines it.
		req.union_id = id;
		req.is_agree = isAgree;
		SendRequest<ReplyInvitationReq>(req,ConnectType.Game,true);
	}

	//回应邀请返回
	private void HandReplyInvitationResp(ReplyInvitationResp resp)
	{
		// If UserDataMgr still holds UnionID 0, the player is not in a union, so nothing is
		// fetched and the invite window is left as is. Otherwise union data is requested and the
		// invite window is cleared.
		if (Singleton<UserDataMgr>.Instance.UnionID == 0)
		{
			return;
		}
		//请求联盟数据
		SendUnionReq();
		BaseMediator<UnionInviteMediator, UnionInviteWindow>.Instance.Clear();
	}

	//正处理玩家申请
	public void SendExamineReq(int playerId,bool isAgree)
	{
		ExamineReq req = new ExamineReq();
		// playerId names the applicant; isAgree approves or rejects the application.
		req.player_id = playerId;
		req.agree = isAgree;
		SendRequest<ExamineReq>(req,ConnectType.Game,true);
	}

	//正处理玩家申请返回
	private void HandExamineResp(ExamineResp resp)
	{
		//处理申请成功先立即更新申请列表数据
		BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>.Instance.OnHandExamineResp(resp);
	}

	//申请列表
	public void SendApplyListReq(int page)
	{
		ApplyListReq req = new ApplyListReq();
		// page is sent as given; the response goes to the approval window.
		req.page = page;
		SendRequest<ApplyListReq>(req,ConnectType.Game,true);
	}
	//申请列表返回
	private void  HandApplyListResp(ApplyListResp resp)
	{
		BaseMediator<UnionApproveMemberMediator, UnionApproveMemberWnd>.Instance.OnHandleApplyListResp(resp);
	}

	//历史公告请求
	public void SendHistoryAnnounceReq()
	{
		HistoryNoticeReq req = new HistoryNoticeReq();
		// Always asks for page 0 of the notice history.
		req.page = 0;
		SendRequest<HistoryNoticeReq>(req,ConnectType.Game,true);
	}
	//历史公告返回
	private void HandHistoryAnnounceResp(HistoryNoticeResp resp)
	{
		// Only the packs list is forwarded, not the whole response.
		AppFacade.Instance.SendNotification("union_announcement_resp", resp.packs);
	}

	public void SendUnionShopItemListReq()
	{
		UnionShopItemListReq req = new UnionShopItemListReq();
		
		SendRequest<UnionShopItemListReq>(req, ConnectType.Game, true);
	}
	private void HandUnionShopItemListResp(UnionShopItemListResp resp)
	{
		// A response without iteminfo is ignored entirely, so the scores also stay unchanged.
		if (resp.iteminfo == null)
			return;
		// 设置捐献值
		Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore = resp.self_score;
		// Both scores are stored before the shop window receives the item list.
		Singleton<UnionDataMgr>.Instance.BasicData.UnionScore = resp.union_score;
		
		BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.OnUnionShopItemListResp(resp.iteminfo);
	}
	
	/// <summary>
	/// This overload sends a caller-built ItemsField as is; the other overload builds one from an
	/// id and a count.
	/// </summary>
	public void SendSellOutReq(ItemsField it)
	{
		SellOutReq req = new SellOutReq();
		req.iteminfo = it;
		SendRequest<SellOutReq>(req, ConnectType.Game, true);
	}
	public void SendSellOutReq(int itemId, int count)
	{
		SellOutReq req = new SellOutReq();
		ItemsField it = new ItemsField();
		it.item_id = itemId;
		it.count = count;
		req.iteminfo = it;
		SendRequest<SellOutReq>(req, ConnectType.Game, true);
	}
	private void HandSellOutResp(SellOutResp resp)
	{
		// Both scores are updated before the shop handles the returned item, then a toast is shown
		// using the "Buy_Success" text key.
		Singleton<UnionDataMgr>.Instance.BasicData.PlayerScore = resp.self_score;
		Singleton<UnionDataMgr>.Instance.BasicData.UnionScore = resp.union_score;
		BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.OnSellOutResp(resp.iteminfo);
		Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Buy_Success"));
		
	}
	
	
	
	public void SendBuyInReq(int itemId, int count)
	{
		BuyInReq req = new BuyInReq();
		// Wraps itemId and count in a new ItemsField before sending.
		ItemsField it = new ItemsField();
		it.item_id = itemId;
		it.count = count;
		req.iteminfo = it;
		SendRequest<BuyInReq>(req, ConnectType.Game, true);
	}
	public void SendBuyInReq(ItemsField it)
	{
		BuyInReq req = new BuyInReq();
		req.iteminfo = it;
		SendRequest<BuyInReq>(req, ConnectType.Game, true);
	}
	private void HandBuyInResp(BuyInResp resp)
	{
		// Shows the toast, stores the new union score, then refreshes the shop view.
		Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("Buy_Success"));
		Singleton<UnionDataMgr>.Instance.BasicData.UnionScore = resp.union_score;
		BaseMediator<UnionShopMediator, UnionShopWindow>.Instance.RefreshView();
	}
    
    public void SendApplyHelpReq(int buildPos)
    {
        ApplyHelpReq req = new ApplyHelpReq();
        // buildPos is sent as build_id.
        req.build_id = buildPos;
        
        SendRequest<ApplyHelpReq>(req, ConnectType.Game, true);
        
        Debuger.Log("========> UnionProxy send socket ApplyHelpReq!");
    }
    
    private void HandleApplyHelpResp(ApplyHelpResp resp)
    {
        Debuger.Log("========> UnionProxy receive socket ApplyHelpResp!");
        
        // Shows a toast confirming that help was requested; no data changes.
        Singleton<UIMgr>.Instance.Toast(UIUtil.XLAT("AlreadyApplyForHelp"));
    }
    
    /////////////////////联盟建筑帮助/////////
    
    private void HandleUpdateSelfHelpPush(UpdateSelfHelpPush push)
    {
        // Push for the player's own building: the building id is recorded as needing help, and its
        // id goes to the scene UI through "UPDATE_SELF_BUILD_APPLY_HELP".
        Debuger.Log("========> UnionProxy receive socket push UpdateSelfHelpPush");
        
        //add to help qualify array
        Singleton<UnionDataMgr>.Instance.UpdateHelpQualifyData(push.build_id);
        
        //battle scene child ui refresh
        AppFacade.Instance.SendNotification<int>("UPDATE_SELF_BUILD_APPLY_HELP", push.build_id);
    }
    
    private void HandleRemoveSelfHelpPush(RemoveSelfHelpPush push)
    {
        // Mirror of the update push: removes the building id and sends
        // "REMOVE_SELF_BUILD_APPLY_HELP" with it.
        Debuger.Log("========> UnionProxy receive socket push RemoveSelfHelpPush");
        
        //remove from help qualify array
        Singleton<UnionDataMgr>.Instance.RemoveHelpQualifyData(push.build_id);
        
        //battle scene child ui refresh
        AppFacade.Instance.SendNotification<int>("REMOVE_SELF_BUILD_APPLY_HELP", push.build_id);
    }
    
    private void HandUpdateMemberHelpPush(UpdateMemberHelpPush push)
    {
        List<UnionHelpPack> infos = push.member_help_lst;
        // A null list returns before either notification is sent.
        if(infos == null)
            return;
        
        // Both notifications go out once, after the loop, rather than once per entry.
        for(int i=0 ; i<infos.Count ; i++)
        {
            UnionHelpPack info = infos[i];
            
            // Entries whose user_id matches the player's UserID go to the player's own help
            // dictionary, and all others go to the member dictionary. Every entry, own or not, is
            // also recorded in UnionDataMgr.
            if(info.user_id == Singleton<UserDataMgr>.Instance.UserID)
                Singleton<UnionMemberDataCenter>.Instance.UpdateMyHelpInfoDic(info);
            else
                Singleton<UnionMemberDataCenter>.Instance.UpdateHelpInfoDic(info);
            
            //add to help qualify array
            Singleton<UnionDataMgr>.Instance.UpdateHelpMemberData(info.user_id, info.build_id);
        }

        //notify child ui refresh
        AppFacade.Instance.SendNotification("UPDATE_MEMBER_BUILD_NEED_HELP");
		AppFacade.Instance.SendNotification("update_union_help_item");
	}
    
    private void HandRemoveMemberHelpPush(RemoveMemberHelpPush push)
    {
        // Uses the same split by user id as the update push. The player's own entry is removed by
        // build id alone; another member's by user id and build id.
        if(push.user_id == Singleton<UserDataMgr>.Instance.UserID)
            Singleton<UnionMemberDataCenter>.Instance.RemoveMyHelpInfoDic(push.build_id);
        else
            Singleton<UnionMemberDataCenter>.Instance.RemoveHelpInfoDic(push.user_id, push.build_id);
        
        //remove from help qualify array
        Singleton<UnionDataMgr>.Instance.RemoveHelpMemberData(push.user_id, push.build_id);

        // Logs which help entry was removed, after both stores are updated.
        Debuger.Log("union help remove user id: " + push.user_id + " build id: " + push.build_id);

        //notify child ui refresh
        AppFacade.Instance.SendNotification("UPDATE_MEMBER_BUILD_NEED_HELP");
		AppFacade.Instance.SendNotification("update_union_help_item");
	}

    public void SendHelpMemberReq(int userId, int buildId)
    {
        HelpMemberReq req = new HelpMemberReq();
        // userId and buildId together identify the member building being helped.
        req.user_id = userId;
        req.build_id = buildId;

        SendRequest<HelpMemberReq>(req, ConnectType.Game, true);
    }
    
    private void HandHelpMemberResp(HelpMemberResp resp)
    {
        // Removes the entry keyed by the userId and buildId fields stored on
        // UnionMemberDataCenter, not by values from the response or from SendHelpMemberReq. Those
        // fields must therefore name the helped building when the reply arrives. UnionDataMgr then
        // rechecks its help-member data.
        Singleton<UnionMemberDataCenter>.Instance.RemoveHelpInfoDic(Singleton<UnionMemberDataCenter>.Instance.userId, Singleton<UnionMemberDataCenter>.Instance.buildId);
		AppFacade.Instance.SendNotification("update_union_help_item");

		//update help qualify. remove from helpMemberData.
		Singleton<UnionDataMgr>.Instance.CheckValidHelpMemberData();
    }

    public void SendHelpAllMemberReq()
    {
        HelpAllMemberReq req = new HelpAllMemberReq();

        // Copies the helpInfoDic values and makes one AttrKV per entry, with the user id in id and
        // the building in value. For example, entries (user 7, building 3) and (user 9, building
        // 5) give help_lst [{7,3},{9,5}]. An empty dictionary sends an empty list.
        List<UnionHelpPack> infoList = new List<UnionHelpPack>(Singleton<UnionMemberDataCenter>.Instance.helpInfoDic.Values);
        for (int i = 0; i < infoList.Count; i++)
        {
            AttrKV kv = new AttrKV();
            kv.id = infoList[i].user_id;
            kv.value = infoList[i].build_id;
            req.help_lst.Add(kv);
        }
        
        SendRequest<HelpAllMemberReq>(req, ConnectType.Game, true);
    }
    
    private void HandHelpAllMemberResp(HelpAllMemberResp resp)
    {
        // On reply, clears every other-member help entry, then refreshes the help items.
        Singleton<UnionMemberDataCenter>.Instance.ClearHelpInfoDic();
		AppFacade.Instance.SendNotification("update_union_help_item");
	}
    
    //联盟个人信息查看
    public void SendUnionInformationReq(int union_id)
    {
        UnionInformationReq req = new UnionInformationReq();
        // union_id names the union whose information is viewed.
        req.union_id = union_id;
        
        SendRequest<UnionInformationReq>(req, ConnectType.Game, true);
    }
    
    private void HandUnionInformationResp(UnionInformationResp resp)
    {
        // Only resp.information is forwarded, through "union_information_resp".
        AppFacade.Instance.SendNotification("union_information_resp", resp.information);
    }
	
	//发送迁城请求
	public void SendInviteTransToBaseReq(int pid)
	{
		InviteTransToBaseReq req = new InviteTransToBaseReq();
		// pid is sent as target_id, the player invited to move.
		req.target_id = pid;
		
		SendRequest<InviteTransToBaseReq>(req, ConnectType.Game, true);
	}
	
	//迁城响应
	private void HandInviteTransToBaseResp(InviteTransToBaseResp resp)
	{
		
	}
	
	//收到迁城邀请推送
	private void HandleReceiveTransToBasePush(ReceiveTransToBasePush push)
	{
		// pos is captured by the closure, so the coordinate, flagged IsInvitedMoveCity, is built
		// and sent only when the player confirms the message box.
		Position pos = push.pos;

		EventDelegate.Callback callback = delegate()
		{
			CurrentCoordinateVO coor = new CurrentCoordinateVO { X = pos.x, Y = pos.y, IsInvitedMoveCity = true };
			AppFacade.Instance.SendNotification<CurrentCoordinateVO>("TransmitCoordinate", coor);
		};
		
		// The message text starts with the name stored in UserDataMgr.UserName, followed by the
		// fixed invitation wording.
		string inviteName = Singleton<UserDataMgr>.Instance.UserName;
		Singleton<UIMgr>.Instance.MsgBox(inviteName + ",邀请你迁到联盟领地", TextEnum.OK, string.Empty, string.Empty).OnConfirm(callback);
	}
}
