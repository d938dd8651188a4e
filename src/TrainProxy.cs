/*
 * Sends the barracks training requests to the game server and turns their responses into facade
 * notifications. OnRegister pairs each request type with its response handler and subscribes to
 * the soldier push. The train request stores its at-once flag in SystemTipsDataMgr so the response
 * handler can tell whether to send the extra tips notification. The soldier push updates the
 * shared soldier and hospital data before notifying, so listeners read the new values.
 */
using SoltaTo.PB.Proto;


public class TrainProxy : BaseProxy<TrainProxy> {
	public override void OnRegister() {
		base.OnRegister();

		// Each mapping routes the response of the paired request type to the handler named here.
		AddMapping<CreateSoldierReq, CreateSoldierResp>(HandleTrainResp);
		AddMapping<DemobilizedSoldiersReq, DemobilizedSoldiersResp>(HandleFireSoldierResp);
		AddMapping<TrainAtOnceReq, TrainAtOnceResp>(HandleTrainAtOnceGoldResp);
		AddMapping<TrainAtOnceByItemReq, TrainAtOnceByItemResp>(HandleTrainAtOnceItemResp);
		AddMapping<FinishTrainSoldierReq, FinishTrainSoldierResp>(HandleFinishTrainResp);

		AddMapping<QueryAllSoldierReq, QueryAllSoldierResp>(HandleQueryAllSoldierResp);
		AddMapping<TrainSoldierPrduceInfoReq, TrainSoldierPrduceInfoResp>(HandleQueryTrainSoldierResp);

        AddPushListen<SoldiersPush>(HandleSoldiersPush);
	}

	/// <summary>
	/// 训练士兵
	/// </summary>
	/// <param name="serverID">Server I.</param>
	/// <param name="soldierID">Soldier I.</param>
	/// <param name="num">Number.</param>
	/// <param name="isAtOnce">If set to <c>true</c> is at once.</param>
	public void SendTrainReq(int serverID, int soldierID, int num, bool isAtOnce) {
		CreateSoldierReq req = new CreateSoldierReq();
		req.build_id = serverID;
		req.soldier_id = soldierID;
		req.num = num;
		req.IsAtOnce = isAtOnce;

		// Stored before sending because CreateSoldierResp is handled without the request;
		// HandleTrainResp reads the flag of the most recent send.
		Singleton<SystemTipsDataMgr>.Instance.isTrainSoldierAtOnce = isAtOnce;
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleTrainResp(CreateSoldierResp resp) {
		AppFacade.Instance.SendNotification(NotificationEnum.TRAIN_SOLDIER_RESP);
		// The plain response notification always goes out; the tips notification with the returned
		// soldier info follows only when the last train request was at once.
		if (Singleton<SystemTipsDataMgr>.Instance.isTrainSoldierAtOnce)
			AppFacade.Instance.SendNotification(NotificationEnum.train_soldier_at_once_tips,resp.soldierInfo);
	}

	/// <summary>
	/// 解散士兵
	/// </summary>
	public void SendFireSoldierReq(SoldierInfo info) {
		DemobilizedSoldiersReq req = new DemobilizedSoldiersReq();
		// The request carries one SoldierInfo entry per call.
		req.soldierInfo.Add(info);
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleFireSoldierResp(DemobilizedSoldiersResp resp) {
		AppFacade.Instance.SendNotification(NotificationEnum.FIRE_SOLDIER_RESP, resp);
	}

	/// <summary>
	/// 以时间换钻石加速训练士兵
	/// </summary>
	/// <param name="serverID">Server I.</param>
	public void SendTrainAtOnceGoldReq(int serverID) {
		TrainAtOnceReq req = new TrainAtOnceReq();
		req.build_id = serverID;
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleTrainAtOnceGoldResp(TrainAtOnceResp resp) {
		AppFacade.Instance.SendNotification(NotificationEnum.TRAIN_ATONCE_GOLD_RESP, resp);
	}

	/// <summary>
	/// 使用道具加速训练士兵
	/// </summary>
	/// <param name="serverID">Server I.</param>
	/// <param name="propID">Prop I.</param>
	/// <param name="propNum">Prop number.</param>
	public void SendTrainAtOnceItemReq(int serverID, int propID, int propNum) {
		ItemsField info = new ItemsField();
		info.item_id = propID;
		info.count = propNum;

		TrainAtOnceByItemReq req = new TrainAtOnceByItemReq();
		req.build_id = serverID;
		req.use_item = info;
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleTrainAtOnceItemResp(TrainAtOnceByItemResp resp) {
		AppFacade.Instance.SendNotification(NotificationEnum.TRAIN_ATONCE_ITEM_RESP, resp);
	}

	/// <summary>
	/// 完成训练，一般用于时间到，手动触发
	/// </summary>
	/// <param name="serverID">Server I.</param>
	public void SendFinishTrainReq(int serverID) {
		FinishTrainSoldierReq req = new FinishTrainSoldierReq();
		req.build_id = serverID;
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleFinishTrainResp(FinishTrainSoldierResp resp) {
		AppFacade.Instance.SendNotification(NotificationEnum.TRAIN_FINISH_RESP);
	}

	/// <summary>
	/// 请求所有士兵列表
	/// </summary>
	public void SendQueryAllSoldierReq() {
		QueryAllSoldierReq req = new QueryAllSoldierReq();
		SendRequest(req ,ConnectType.Game, true);
	}

	private void HandleQueryAllSoldierResp(QueryAllSoldierResp resp) {

	}

	/// <summary>
	/// 查询正在训练的士兵
	/// </summary>
	/// <param name="serverID">Server I.</param>
	public void SendQueryTrainSoldierReq(int serverID) {
		TrainSoldierPrduceInfoReq req = new TrainSoldierPrduceInfoReq();
		req.build_id = serverID;
		SendRequest(req, ConnectType.Game, true);
	}

	private void HandleQueryTrainSoldierResp(TrainSoldierPrduceInfoResp resp) {
		
		// Only the config ID from the response is forwarded to listeners.
		AppFacade.Instance.SendNotification(NotificationEnum.TRAIN_SOLDIER_INFO_RESP, resp.cfg_id);
	}

	/// <summary>
	/// 士兵数量push
	/// </summary>
	/// <param name="push">Push.</param>
	private void HandleSoldiersPush(SoldiersPush push) {

        // A push without city soldiers is logged and dropped, leaving the stored data and
        // listeners untouched.
        if (push.city_soldiers == null)
        {
            Debuger.LogError("TrainProxy HandleSoldiersPush city_soldiers is null!");
            return;
        }
        Singleton<UserDataMgr>.Instance.UpdateOwnHurtSoldier(push.has_hospital);
		// Both stores are updated before any notification is sent, so listeners that read them on
		// notification see this push's data.
		Singleton<ServerDataMgr>.Instance.UpdateSoliderInfoLst(push.city_soldiers);

		AppFacade.Instance.SendNotification(NotificationEnum.update_formation);

        AppFacade.Instance.SendNotification(NotificationEnum.PUSH_NOTIFICATION_SOLDIER);

        // The hospital flag is passed along as the notification body as well as stored above.
        AppFacade.Instance.SendNotification(NotificationEnum.HOSPITAL_HAVE_HURT_SOLDIER, push.has_hospital);
        
	}
}
