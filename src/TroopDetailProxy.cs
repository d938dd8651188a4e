/*
 * Sends the soldier list request. On reply, it stores a new CoreDataVO in TDMgr and then notifies
 * that the troop detail response has arrived.
 */
using PureMVC.Interfaces;
using SoltaTo.PB.Proto;

public class TroopDetailProxy : BaseProxy<TroopDetailProxy> {

	public TroopDetailProxy ():base(){

	}

	public override void OnRegister ()
	{
		base.OnRegister ();
		AddMapping<SoldierListReq, SoldierListResp> (HandleQueryResp);
	}

	public void SendQueryReq(){
		SoldierListReq Req = new SoldierListReq ();
		Req.build_id = 0;
		SendRequest (Req, ConnectType.Game, true);
	}

	void HandleQueryResp(SoldierListResp Resp){
		// Stored before the notification, so views that read TDMgr.VO during the refresh see the
		// new figures.
		Singleton<TDMgr>.Instance.VO = new CoreDataVO (Resp);
		AppFacade.Instance.SendNotification("query_troop_detail_resp");
	}
}
