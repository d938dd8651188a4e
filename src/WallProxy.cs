/*
 * Holds the client's copy of the wall data and exchanges it with the server. It sends query,
 * put-out-fire and repair requests for one building id. On each reply that carries wall data, it
 * stores the wall info and the current and maximum defence, recomputes CurWallState and sends a
 * facade notification. Timing and cost values are read from the args table on each call, and
 * windows also write CurDef and CurWallInfo directly between replies.
 */
using SoltaTo.PB.Proto;
using SoltaTo.PB.Table;

public class WallProxy : BaseProxy<WallProxy>
{
	/// <summary>
	/// NO_RECOVERY is the per-point recovery time that IsNoRecovery treats as recovery being off.
	/// </summary>
	public const int WALL_TYPE = 2;
	public const int NO_RECOVERY = -1;

	/// <summary>
	/// Defaults used until a reply with wall data overwrites them.
	/// </summary>
	private float m_defTopLimit = 3000;
	private float m_curDef = 3000;

	private int m_buildID = 65;			//建筑 id，与建筑表中主键对应
	private int m_buildLv = 2;			//建筑等级
	private int m_buildingType = 2;	//建筑分类，1：普通建筑；2：组合单位；

	public WallProxy()
	{

	}
	
	public WallState CurWallState{
		get;
		set;
	}
	
	public WallInfo CurWallInfo{
		get;
		set;
	}
	
	public float DefTopLimit
	{
		get{
			return m_defTopLimit;
		}
		set
		{
			m_defTopLimit = value;
		}
	}
	
	public float CurDef
	{
		get{
			return m_curDef;
		}
		set
		{
			m_curDef = value;
		}
	}

	public int BuildID
	{
		set
		{
			m_buildID = value;
		}
		get
		{
			return m_buildID;
		}
	}

	public int BuildLv
	{
		set
		{
			m_buildLv = value;
		}
		get
		{
			return m_buildLv;
		}
	}

	public int BuildingType
	{
		set
		{
			m_buildingType = value;
		}
		get
		{
			return m_buildingType;
		}
	}
	
	public override void OnRegister ()
	{
		base.OnRegister ();
		this.AddMapping<WallReq, WallResp>(HandleQueryWallResp);
		this.AddMapping<OutFireReq, OutFireResp>(HandleOutFireResp);
		this.AddMapping<RecoveryWallReq, RecoveryWallResp>(HandleRecoveryResp);
	}
	
	/// <summary>
	/// Burning is checked before fullness, and full needs exact float equality: CurDef 2999 with a
	/// limit of 3000 and no fire gives normal_not_full.
	/// </summary>
	public void UpdateCurWallState(){
		if (CurWallInfo == null) {
			CurWallState = WallState.no_data;
		} else if (CurDef == DefTopLimit && !CurWallInfo.is_fire) {
			CurWallState = WallState.normal_full;
		}
		else if (!CurWallInfo.is_fire) {
			CurWallState = WallState.normal_not_full;
		}
		else {
			CurWallState = WallState.fire;
		}
	}
	
	public bool IsNoRecovery(){
		if(GetDefIncTimePerPoint () == NO_RECOVERY){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Each of these table getters parses a string from the args table on every call and returns 0
	/// when it isn't an integer.
	/// </summary>
	public int GetOutFireConGoldCoinNum ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_outfire_pay");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return num;
		}
		return 0;
	}
	
	public int GetFixConGoldCoinNum ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_recovery_pay");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return num;
		}
		return 0;
	}
	
	public int GetFixConRecoverEnduranceNum ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_pay_recovery_num");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return num;
		}
		return 0;
	}
	
	/// <summary>
	/// Seconds per recovered point. A value of 0 from a failed parse makes the check in the
	/// window's recovery timer pass on every tick.
	/// </summary>
	public int GetDefIncTimePerPoint ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_recovery_time");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return num;
		}
		return 0;
	}
	
	public int GetDefDecTimePerPoint ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_fire_reduce_time");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return num;
		}
		return 0;
	}
	
	/// <summary>
	/// Uses the same table entry as GetDefDecTimePerPoint, with integer division: 60 seconds per
	/// point gives 3600/60 = 60, and 7 gives 514.
	/// </summary>
	public int GetDefDecSpeedPerHour ()
	{
		ArgsPB argsPB = TableDataMgr.GetTable<ArgsTable>().GetDataByName("wall_fire_reduce_time");
		int num = 0;
		if(int.TryParse(argsPB.Value, out num)){
			return 3600/num;
		}
		return 0;
	}

	/// <summary>
	/// Sends only the building id; the reply reaches HandleQueryWallResp through the mapping added
	/// in OnRegister.
	/// </summary>
	public void SendQueryWallReq()
	{
		WallReq req = new WallReq ();
		req.build_id = m_buildID;
		SendRequest(req, ConnectType.Game, true);
	}
	
	private void HandleQueryWallResp(WallResp resp)
	{
		// A query reply without wall data keeps the defence values and still updates the state
		// and notifies.
		CurWallInfo = resp.wall;
		if(resp.wall != null){
			CurDef = resp.wall.wall_durable_num;
			DefTopLimit = resp.wall.wall_durable_max;
		}
		UpdateCurWallState();
		
		AppFacade.Instance.SendNotification("query_wall_resp");
	}
	
	#region 取消燃烧
	public void SendOutFireReq()
	{
		OutFireReq req = new OutFireReq ();
		req.build_id = m_buildID;
		SendRequest(req, ConnectType.Game, true);
	}
	
	private void HandleOutFireResp(OutFireResp resp)
	{
		// Replies without wall data are ignored, and no notification is sent.
		if(resp.wall == null){
			return;
		}
		CurWallInfo = resp.wall;
		CurDef = resp.wall.wall_durable_num;
		DefTopLimit = resp.wall.wall_durable_max;
		UpdateCurWallState();
		
		AppFacade.Instance.SendNotification("outfire_resp");
	}
	#endregion
	
	#region  免费修复或付费修复
	
	/// <summary>
	/// Free and paid repair share one request type and differ only in is_pay; both replies end in
	/// HandleRecoveryResp and send "recovery_resp".
	/// </summary>
	public void SendFreeRecoveryReq()
	{
		RecoveryWallReq req = new RecoveryWallReq ();
		req.build_id = m_buildID;
		req.is_pay = false;
		SendRequest(req, ConnectType.Game, true);
	}
	
	public void SendChargeRecoveryReq()
	{
		RecoveryWallReq req = new RecoveryWallReq ();
		req.build_id = m_buildID;
		req.is_pay = true;
		SendRequest(req, ConnectType.Game, true);
	}
	
	private void HandleRecoveryResp(RecoveryWallResp resp)
	{
		if(resp.wall == null){
			return;
		}
		CurWallInfo = resp.wall;
		CurDef = resp.wall.wall_durable_num;
		DefTopLimit = resp.wall.wall_durable_max;
		UpdateCurWallState();
		
		AppFacade.Instance.SendNotification("recovery_resp");
	}
	#endregion
}
