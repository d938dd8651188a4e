/*
 * Drives the troop detail window through a request-response cycle. "TroopDetails" asks the proxy
 * to query the soldiers. "query_troop_detail_resp" opens the window, or refreshes it if it is
 * already open. A soldier push runs the query again, but only while the window is open. PreClose
 * clears View, so the next response opens a fresh window.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;

public class TroopDetailMediator : BaseMediator<TroopDetailMediator, TroopDetailWnd> {

	#region Construct
	public TroopDetailMediator():base(null){

	}
	#endregion

	#region Notification
	public override IList<string> ListNotificationInterests (){
		List<string> List = new List<string> ();
		List.Add ("TroopDetails");
		List.Add ("query_troop_detail_resp");
		List.Add ("PUSH_NOTIFICATION_SOLDIER");
		return List;
	}

	public override void HandleNotification (INotification Notification)
	{
		switch (Notification.Name) {
			case "TroopDetails":
				Notification.Receive(HandleEnterNotify);
				break;
			case "query_troop_detail_resp":
				Notification.Receive(HandleShowWnd);
				break;
			case "PUSH_NOTIFICATION_SOLDIER":
				Notification.Receive(HandleUpdatePush);
				break;
		}
	}
	#endregion

	#region Event
	///\brief 添加事件
	void AddEvent(){
		if (null == View) {
			Debuger.LogError ("TroopDetailMediator AddEvent() View Is Null");
			return;
		}
		View.AddListener ("PreClose", OnPreClose);
	}

	///\brief 移除事件
	void RemoveEvent (){
		View.RemoveListener ("PreClose", OnPreClose);
	}
	#endregion
	
	void HandleUpdatePush(){
		if (null != View) {
			// Sending TroopDetails again restarts the whole cycle, so the window refreshes with
			// new server data.
			AppFacade.Instance.SendNotification("TroopDetails");
		}
	}

	void HandleShowWnd(){
		if (null == View) {
			Singleton<UIMgr>.Instance.PushUIAsync<TroopDetailWnd>("Prefabs/UI/Panel/TroopDetail/TroopDetail Panel", delegate(TroopDetailWnd Wnd) {
				// View is assigned before the listeners are added, because AddEvent logs and stops
				// when View is null.
				View = Wnd;
				AddEvent ();
				Wnd.Create();
			},UIMgr.Layer.UI);
		} else {
			View.Refresh();
		}
	}

	void HandleEnterNotify(){
		TroopDetailProxy.Instance.SendQueryReq ();
	}

	void OnPreClose(){
		View = null;
	}
}
