/*
 * Marks a building as having output ready to collect. Enter shows a tip matching the building
 * type, puts the Res component into its collectable state and posts BUILD_HARVEST_STATE. Exit
 * clears both. Tip and Res are optional and checked for null.
 */
using SoltaTo.FSM;

public class HarvestState : State<CityState, CityFSMComponent> {
	
	public HarvestState() : base(CityState.Harvest) {
		
	}

	CityEntityVO _vo {
		get { return Machine.EntityOwner.EntityVO; }
	}
	
	public override void Enter(params object[] args) {
		// 设置建造有奖励待收获
		if (Machine.EntityOwner.Tip != null) {
			Machine.EntityOwner.Tip.SetActive(GetHarvestTip(_vo.Type));
		}
		
		// 设置生产点击状态
		if (Machine.EntityOwner.Res != null) {
			Machine.EntityOwner.Res.UpdateResState(true);
		}
		Debuger.Log("{0} Build Enter Harvest", _vo.Type);

		AppFacade.Instance.SendNotification<CityEntityVO>("BUILD_HARVEST_STATE", _vo);
	}

	public override void Execute(params object[] args) {
		
	}

	public override void Exit(params object[] args) {
		if ( Machine.EntityOwner.Tip != null) {
			Machine.EntityOwner.Tip.SetActive(TipType.Null);
		}
		
		if (Machine.EntityOwner.Res != null) {
			Machine.EntityOwner.Res.UpdateResState(false);
		}
	}

	/// <summary>
	/// Switches on _vo.Type, the same value Enter passes. Resource buildings get their resource
	/// tip, with SilverMine mapped to Stone. The five barracks types get Soldier, and every other
	/// type gets Null, which shows no tip.
	/// </summary>
	TipType GetHarvestTip( BuildType buildType ){
		switch( _vo.Type) {
			case BuildType.Farm:
				return TipType.Food;
			case BuildType.Sawmill:
				return TipType.Wood;
			case BuildType.SilverMine:
				return TipType.Stone;
			case BuildType.IronMine:
				return TipType.Iron;
			case BuildType.GoldMine:
				return TipType.Gold;
			case BuildType.HallOfWar:
			case BuildType.Cavalry:
			case BuildType.Infantry:
			case BuildType.Range:
			case BuildType.Chariot:
				return TipType.Soldier;
			default:
				return TipType.Null;
		}
	}
}
