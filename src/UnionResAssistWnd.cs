/*
 * Runs the alliance resource assist window: the player chooses amounts per resource type, sees
 * what the receiver gets after tax, and sends the chosen amounts as an assist request. OnInit
 * finds the three child scroll windows and wires the buttons. InitData must then be called to fill
 * the windows and seed a zero amount per type. Each slider change flows through
 * OnUserChosenResNumChanged, which updates the receiver's amount and the weight check that enables
 * or grays the assist button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnionResAssistWnd : UIFullScreen {

	private const string title_lbl = "Top/NameLabel";
	private const string close_btn = "Top/CloseButton";
	private const string back_btn = "Top/BackButton";
		
	// Middle Window Ctrls
	private const string OwnResourcesScrollView = "OwnResources/scrollView";
	private const string OwnResTitle = "OwnResources/Title";
	private const string SlidersScrollView = "SlidersScrollView";
	private const string ReceiverGetsScrollView = "ReceiverGets/scrollView";
	private const string ReceiverGetsTitle = "ReceiverGets/Title";

	private const string LabelLeft = "Rate/LabelLeft";
	private const string LabelRight = "Rate/LabelRight";
	private const string BtnAssist = "BtnAssist";
	private const string TimeLbl = "BtnAssist/Timing";
	private const string BtnAssistLbl = "BtnAssist/Label";

	private OwnResourcesScrollWindow osw = null;
	private ResourcesScrollWindow rsw = null;
	private ReceiverGetsScrollWindow receiverGetWnd = null;
	private int tradeWeight = 0;
	private float tradeTax = 0;
	/// <summary>
	/// Amount chosen per resource type key; the keys are later parsed as item ids for the request.
	/// </summary>
	private Dictionary<string, int> userChosenResNum = new Dictionary<string, int> ();

	private List<int> receiverAcceptResTypes = null;
	/// <summary>
	/// LabelLeft's original color, kept so UpdateWeight can restore it after showing red.
	/// </summary>
	private Color clrCaravan;

	protected override void OnInit ()
	{
		Trans.Init (
			title_lbl,
			close_btn,
			back_btn,
			OwnResourcesScrollView,
			OwnResTitle,
			SlidersScrollView,
			ReceiverGetsScrollView,
			ReceiverGetsTitle,
			LabelLeft,
			LabelRight,
			BtnAssist,
			BtnAssistLbl,
			TimeLbl
			);

		osw = Trans[OwnResourcesScrollView].GetComponent<OwnResourcesScrollWindow>();
		// A missing child window logs and returns early, which also skips graying the button and
		// wiring events.
		if (null == osw) 
		{
			Debuger.LogError("UnionResAssistWnd OnInit failed to find component OwnResourcesScrollWindow!");
			return;
		}

		rsw = Trans[SlidersScrollView].GetComponent<ResourcesScrollWindow>();
		if (null == rsw) 
		{
			Debuger.LogError("UnionResAssistWnd OnInit failed to find component ResourcesScrollWindow!");
			return;
		}

		receiverGetWnd = Trans[ReceiverGetsScrollView].GetComponent<ReceiverGetsScrollWindow>();
		if (null == receiverGetWnd) 
		{
			Debuger.LogError("UnionResAssistWnd OnInit failed to find component ReceiverGetsScrollWindow!");
			return;
		}

		clrCaravan = Trans[LabelLeft].color;

		// The button starts grayed because nothing has been chosen yet.
		UIUtil.SetBtnGray(Trans [BtnAssist], true, false);
		InitEvent ();
	}

	void Start()
	{
		SetTitleName (title_lbl, "Button7");
		Trans [BtnAssistLbl].text = UIUtil.XLAT ("Button7");
		Trans [OwnResTitle].text = UIUtil.XLAT ("OwnResources");
		string allyPlayerName = Singleton<TradeDataMgr>.Instance.AllyPlayerName;
		Trans [ReceiverGetsTitle].text = string.Format(UIUtil.XLAT ("ReceiverGetRes"), allyPlayerName);
	}

	private void InitEvent()
	{
		Trans [close_btn].onClick = OnCloseBtnClick;
		Trans [back_btn].onClick = OnBackBtnClick;
		Trans [BtnAssist].onClick = OnAssistBtnClick;
		rsw.cbResValueChanged = OnUserChosenResNumChanged;
	}

	/// <summary>
	/// 打开这个窗口时,调用此方法完成成员的初始化
	/// </summary>
	public void InitData(List<ResourceAssistVO> re, int weight, float tax, List<int> receiverResTypes, string arriveTime)
	{
		// Receiver types are stored first and tax before resources, since InitResourcesData passes
		// both to the child windows.
		receiverAcceptResTypes = receiverResTypes;
		InitWeightAndTax (weight, tax);
		InitResourcesData (re);
		SetArriveTime (arriveTime);
	}

	private void InitWeightAndTax (int weight, float tax)
	{
		tradeWeight = weight;
		tradeTax = tax;
		// The percent format multiplies by 100 and pads to two integer digits: 0.05 shows as
		// 05.00%.
		Trans [LabelRight].text = string.Format ("{0}: {1}", UIUtil.XLAT("TaxRate"), tradeTax.ToString ("00.00%"));
		UpdateWeight ();
	}

	private void InitResourcesData (List<ResourceAssistVO> re)
	{
		osw.InitData (re);
		rsw.InitData (re, receiverAcceptResTypes);
		receiverGetWnd.InitData (re, tradeTax, receiverAcceptResTypes);

		foreach (ResourceAssistVO rvo in re) 
		{
			string resType = rvo.resType;
			// A repeated type logs and stops the loop, leaving later types out of the dictionary.
			if (userChosenResNum.ContainsKey (resType)) 
			{
				Debuger.LogError (string.Format ("Duplicated key:{0} in userChosenResNum !", resType));
				return;
			}

			userChosenResNum.Add (resType, 0);
		}
	}

	private void SetArriveTime (string time)
	{
		Trans [TimeLbl].text = time;
	}

	private void UpdateWeight()
	{
		int resNum = GetTotalResNum ();
		Trans [LabelLeft].text = string.Format ("{0}: {1}/{2}", UIUtil.XLAT("CaraVanWeight"), resNum, tradeWeight);
		// Example: weight 1000 with 600 and 500 chosen gives 1100, so the label turns red and the
		// button grays; 600 alone restores the color and enables it, and 0 keeps it gray.
		if (resNum > tradeWeight)
		{
			Trans [LabelLeft].color = Color.red;
			UIUtil.SetBtnGray (Trans [BtnAssist], true, false);
		} 
		else 
		{ 
			Trans [LabelLeft].color = clrCaravan;

			if(resNum > 0) 
			{
				// 有要分配的资源,则赠送按钮才可用
				UIUtil.SetBtnGray (
					Trans[BtnAssist],
					false,
					false);
			}
			else 
			{
				UIUtil.SetBtnGray (
					Trans[BtnAssist],
					true,
					false);
			}
		}
	}

	private void OnUserChosenResNumChanged(string resType, int quantity)
	{
		// Only keys seeded by InitResourcesData are accepted; others log and change nothing.
		if (!userChosenResNum.ContainsKey (resType)) 
		{	                                            
			Debuger.LogError (string.Format ("Unexpected key:{0} in OnUserChosenResNumChanged !", resType));
			return;
		}

		userChosenResNum [resType] = quantity;
		// The receiver amount is truncated: tax 0.25 on 10 gives 7.5, shown as 7.
		int receiverResNum = (int)((1f - tradeTax) * quantity);
		receiverGetWnd.SetResNum (resType, receiverResNum);
		UpdateWeight ();
	}

	private int GetTotalResNum()
	{
		int totalResNum = 0;
		foreach (int resNum in userChosenResNum.Values) 
		{
			totalResNum += resNum;
		}

		return totalResNum;
	}

	private List<SoltaTo.PB.Proto.ItemsField> GetAssistData()
	{
		// Every key goes into the request, including types left at 0; a single key that is not an
		// integer makes the whole result null.
		if (null == userChosenResNum || 0 == userChosenResNum.Count)
		{
			return null;
		}

		List<SoltaTo.PB.Proto.ItemsField> itemsLst = new List<SoltaTo.PB.Proto.ItemsField> ();
		foreach (string resTypeKey in userChosenResNum.Keys) 
		{
			int item_id = -1;
			bool parseRlt = Int32.TryParse (resTypeKey, out item_id);
			if (!parseRlt) 
			{
				Debuger.LogError(string.Format ("GetAssistData Int32.TryParse:{0} failure!", resTypeKey));
				return null;
			}

			SoltaTo.PB.Proto.ItemsField itemsInfo = new SoltaTo.PB.Proto.ItemsField ();
			itemsInfo.item_id = item_id;
			itemsInfo.count = userChosenResNum [resTypeKey];

			itemsLst.Add (itemsInfo);
		}

		return itemsLst;
	}

	/// <summary>
	/// 赠送按钮响应函数
	/// </summary>
	private void OnAssistBtnClick()
	{
		int castleId = Singleton<TradeDataMgr>.Instance.AllyCastleID;
		List<SoltaTo.PB.Proto.ItemsField> itemsLst = GetAssistData ();
		// A null or empty list logs and sends nothing; otherwise the items go to the ally castle
		// id stored in TradeDataMgr.
		if (null == itemsLst || 0 == itemsLst.Count) 
		{
			Debuger.LogError("OnAssistBtnClick GetAssistData returned lst is null or empty.");
			return;
		}

		BaseProxy<SoltaTo.Map.MapUnionProxy>.Instance.SendResAssistReq (castleId, itemsLst);
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	public void CloseWnd()
	{
		Singleton<UIMgr>.Instance.PopUI (this, UIMgr.Layer.UI);
	}
}
