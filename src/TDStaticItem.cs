/// <summary>
/// Panel of summary figures for the troop detail screen. Start fills the key labels once with
/// translated captions. Refresh fills the value labels from TDMgr's current CoreDataVO, so that VO
/// must be set before Refresh is called. Values appear as single totals or as used/limit pairs:
/// food upkeep per hour, troops out over total troops, wounded over hospital capacity, and the
/// hiding figure as num/max.
/// </summary>
public class TDStaticItem : FindNoder {

	const string soldier_key_lbl = @"soldierKeyLbl";
	const string soldier_val_lbl = @"soldierValLbl";

	const string con_key_lbl = @"conKeyLbl";
	const string con_val_lbl = @"conValLbl";

	const string march_key_lbl = @"marchKeyLbl";
	const string march_val_lbl = @"marchValLbl";

	const string wounded_key_lbl = @"woundedKeyLbl";
	const string wounded_val_lbl = @"woundedValLbl";

	const string hide_key_lbl = @"hideKeyLbl";
	const string hide_val_lbl = @"hideValLbl";

	protected override void OnInit ()
	{
	}

	void Start(){
		InitView ();
	}

	void InitView(){
		Trans [soldier_key_lbl].text = UIUtil.XLAT ("Total number of soldiers") + " :";
		Trans [con_key_lbl].text = UIUtil.XLAT ("UpKeep") + " :";
		Trans [march_key_lbl].text = UIUtil.XLAT ("Force") + " :";
		Trans [wounded_key_lbl].text = UIUtil.XLAT ("Number of wounded soldier") + " :";
		Trans [hide_key_lbl].text = UIUtil.XLAT ("HideNum") + " :";
	}

	public void Refresh(){
		CoreDataVO VO = Singleton<TDMgr>.Instance.VO;
		Trans [soldier_val_lbl].text = DataUtil.NumberFormat (VO.SoldierTotalNum);
		Trans [con_val_lbl].text = DataUtil.NumberFormat (VO.FoodConsumption) + "/h";
		Trans [march_val_lbl].text = DataUtil.NumberFormat (VO.BattleTroopNum) + "/" + DataUtil.NumberFormat (VO.BattleTroopTotal);
		Trans [wounded_val_lbl].text = DataUtil.NumberFormat (VO.CurrentHealNum) + "/" + DataUtil.NumberFormat (VO.CanHealMaxNum);
		Trans [hide_val_lbl].text = DataUtil.NumberFormat (VO.PvtProp.num) + "/" + DataUtil.NumberFormat (VO.PvtProp.max);
	}
}
