/*
 * Shared state and queries for the troop detail screen. It holds the latest summary from the
 * server, counts traps, builds tooltip text, and returns deployed soldiers of one type sorted by
 * level. Soldier records come from the server data list and are joined with the soldier config
 * table by cfg_id. Records that have no config entry are logged and left out.
 */
using System.Collections.Generic;
using System;
using System.Timers;
using SoltaTo.PB.Table;
using SoltaTo.PB.Proto;

public class TDMgr : Singleton<TDMgr> {

	public CoreDataVO VO{ set; get; }

	public TroopDetailWnd Wnd{ set; get; }

	public int TrapNum{
		private set{

		}
		// Sums num over the records in FLAG state whose config type is trap. The value is computed
		// again on every read and is not cached.
		get{
			int Count = 0;
			List<SoldierInfo> Lst = ServerDataMgr.Instance.GetSoldierInfoLst ();
			for (int i = 0; i < Lst.Count; ++i) {
				if (Lst[i].soldier_state == SoldierInfo.Soldier_State.FLAG){
					SoldierPB SoldierCfg = FindPBData(Lst [i]);
					if (null != SoldierCfg && SoldierCfg.Type == (int)SoldierType.SOLDIER_TYPE_TRAP){
						Count += Lst [i].num;
					}
				}
			}
			return Count;
		}
	}

	public TipVO CreateTipVO(TDTipType Type){
		TipVO VO = new TipVO ();
		// Soldier shows the in-city count. Any other type shows traps held over capacity, e.g.
		// "120/500". Both read this.VO, so a server response must already have set it.
		if (Type == TDTipType.Soldier){
			VO.Name = UIUtil.XLAT ("CityTroops");
			VO.Val = DataUtil.NumberFormat(this.VO.InCitySoldierNum);
		}else{
			VO.Name = UIUtil.XLAT ("TrapVol");
			VO.Val = DataUtil.NumberFormat(TrapNum) + "/" + DataUtil.NumberFormat(this.VO.TrapCapacityTopLimit);
		}
		return VO;
	}

	public List<SoldierInfo> GetLstBySoldierType(SoldierType Type){
		List<SoldierInfo> Lst = ServerDataMgr.Instance.GetSoldierInfoLst ();
		List<SoldierInfo> InfoLst = Lst.FindAll (
			delegate(SoldierInfo Data) {
				SoldierPB SPB = TableDataMgr.GetTable<SoldierTable>().GetData(Data.cfg_id);
				if (null == SPB){
					Debuger.LogError ("TDMgr GetLstBySoldierType() No Find Data {0}", Data.cfg_id);
				}
				// Keeps only FLAG-state records of the requested type that have a positive count.
				return null != SPB && SPB.Type == (int)Type && Data.soldier_state == SoldierInfo.Soldier_State.FLAG && Data.num > 0;
			}
		);
		// Sorts by level, highest first; e.g. levels 3, 5, 1 become 5, 3, 1. Every record that
		// reaches the comparer has passed the filter, so its config exists.
		InfoLst.Sort (
		delegate(SoldierInfo A, SoldierInfo B) {
				SoldierPB ASPB = FindPBData(A);
				SoldierPB BSPB = FindPBData(B);
				return  BSPB.Lv - ASPB.Lv;
			}
		);
		return InfoLst;
	}

	private SoldierPB FindPBData(SoldierInfo Info){
		SoldierPB SPB = TableDataMgr.GetTable<SoldierTable>().GetData(Info.cfg_id);
		if (null == SPB){
			Debuger.LogError ("TDMgr FindPBData() No Find Data {0}", Info.cfg_id);
		}
		return SPB;
	}
}
