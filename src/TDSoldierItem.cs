/// <summary>
/// Soldier item that, when clicked, looks up the soldier by SoldierID and broadcasts a
/// show-soldier-detail notification carrying it.
/// </summary>
public class TDSoldierItem : SoldierItem {
	///\brief 兵种ID
	public int SoldierID{ set; get; }

	protected override void OnInitEvent ()
	{
		Trans.Root.onClick = delegate{
			SoldierVO VO = Singleton<TrainDataMgr>.Instance.GetSoldierInfo(SoldierID);
			AppFacade.Instance.SendNotification("SHOW_SOLDIER_DETAIL", VO);
		};
	}
}
