using UnityEngine;

/// <summary>
/// Button handler that posts a show-soldier-detail notification carrying the soldier info looked up
/// by SoldierID.
/// </summary>
class TroopDetailItemView : MonoBehaviour{
	///\brief 兵种ID
	public int SoldierID{ set; get; }

	public void OnSoldierInfoBtnClick(){
		SoldierVO VO = Singleton<TrainDataMgr>.Instance.GetSoldierInfo(SoldierID);
		AppFacade.Instance.SendNotification("SHOW_SOLDIER_DETAIL", VO);
	}
}
