/*
 * Holds the troop summary figures taken from a soldier list response, plus a plain name/value pair
 * used for tooltip lines. CoreDataVO is filled once in its constructor and is read-only
 * afterwards, because every setter is private.
 */
using SoltaTo.PB.Proto;

public class TipVO 
{
	public string Name{ set; get; }

	public string Val{ set; get; }
}

public class CoreDataVO {

	/// <summary>
	/// Maps each server field straight onto one property; TrapCapacityTopLimit takes trap_max and
	/// PvtProp keeps the response's Proportion object.
	/// </summary>
	public CoreDataVO(SoldierListResp Resp){
		FoodConsumption = Resp.foodConsumption;
		CanHealMaxNum = Resp.hospitalMaxNum;
		CurrentHealNum = Resp.hospitalNum;
		SoldierTotalNum = Resp.totalNum;
		BattleTroopNum = Resp.outUnit;
		BattleTroopTotal = Resp.totalUnit;
		InCitySoldierNum = Resp.city_soldiers_num;
		TrapCapacityTopLimit = Resp.trap_max;
		PvtProp = Resp.pvt_prop;
	}

	///食物消耗
	public int FoodConsumption{ get; private set;}

	///可治疗上限
	public int CanHealMaxNum{ get; private set;}

	///已治疗数量
	public int CurrentHealNum{ get; private set;}

	///士兵总数
	public int SoldierTotalNum{ get; private set;}

	///战队数量
	public int BattleTroopNum{ get; private set;}

	///战队总数
	public int BattleTroopTotal{ get; private set;}

	///城内士兵数
	public int InCitySoldierNum{ get; private set;}

	///陷阱数量
	public int TrapCapacityTopLimit{ get; private set;}

	///藏匿值
	public Proportion PvtProp{ get; private set; }
}
