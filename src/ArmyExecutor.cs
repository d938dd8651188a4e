/*
 * Builds and drives the troop formations of one march on the map. CreateModel groups the march's
 * soldiers by type and turns each group into an ArmyFormation, placing each one behind the last
 * along the march direction. It adds a LionFormation when the march has a lion, and calls Init on
 * each formation only after the list is complete. Most later calls from the march (Show, Hide,
 * Action, UpdateExecutor, Destroy) go to every formation in list order. rootVo is replaced on each
 * UpdateExecutor, so it holds the latest march data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class ArmyExecutor : SoltaTo.Map.MarchExecutor{
	private SoltaTo.Map.MarchRootVO rootVo;
	private SoltaTo.Map.MarchRootEntity rootEntity;
	/// <summary>
	/// Formations in creation order, with the lion formation last when present. CreateModel creates
	/// this list, so the other methods expect CreateModel to have run first.
	/// </summary>
	private List<SoltaTo.Map.MarchFormation> m_singleTypeFormations;
	public ArmyExecutor ()
	{

	}

	/// <summary>
	/// Caches the entity's VO. rootEntity is also handed to every formation, so all of them read
	/// the same entity.
	/// </summary>
	public ArmyExecutor(SoltaTo.Map.MarchRootEntity entity)
	{
		this.rootEntity = entity;
		this.rootVo = rootEntity.EntityVO;
	}

	/// <summary>
	/// Overrides the base CreateModel, so the base path into CreateModelFromResource is not taken
	/// here.
	/// </summary>
	public override void CreateModel ()
	{
		CreateFormations();
	}

	/// <summary>
	/// Older layout with one formation per distinct soldier type. It uses a fixed surround count
	/// and takes distances from ArmyFormationData.HeadToDistance by list position. The lion
	/// formation is added without any condition.
	/// </summary>
	private void OldCreateFormations()
	{
		Dictionary<int,SoltaTo.Map.MarchSoliderInfoVO> opponentDic = rootVo.TroopsData.TroopDic;
		Dictionary<int,SoltaTo.Map.MarchSoliderInfoVO> hurtOpponentDic = rootVo.HurtTroopsData.TroopDic;
		m_singleTypeFormations = new List<SoltaTo.Map.MarchFormation>(4);
		int totalEnemyNum = 0;

		HashSet<SoldierType> typeHashSet = new HashSet<SoldierType>();
		// Forward marches collect types from the healthy troops only; Return marches also include
		// the hurt troops.
		if(rootVo.StepType == SoltaTo.Map.MarchStepType.Forward)
		{
			foreach ( KeyValuePair<int,SoltaTo.Map.MarchSoliderInfoVO> kv in opponentDic )
			{
				SoldierType type = ((SoldierType)kv.Value.Type);
				if( !typeHashSet.Contains(type) )
				{
					typeHashSet.Add( type );
				}
			}
		}
		else if(rootVo.StepType == SoltaTo.Map.MarchStepType.Return){
			foreach (KeyValuePair<int,SoltaTo.Map.MarchSoliderInfoVO> kv in rootVo.TroopsData.TroopDic) 
			{
				SoldierType type = ((SoldierType)kv.Value.Type);
				if( !typeHashSet.Contains(type) )
				{
					typeHashSet.Add( type );
				}
			}
			foreach (KeyValuePair<int,SoltaTo.Map.MarchSoliderInfoVO> kv in rootVo.HurtTroopsData.TroopDic) 
			{
				SoldierType type = ((SoldierType)kv.Value.Type);
				if( !typeHashSet.Contains(type) )
				{
					typeHashSet.Add( type );
				}
			}

		}

		// The type mix fixes the surround count: 8 when both infantry and cavalry are present, 4
		// when only one of them is, and 0 otherwise.
		if (typeHashSet.Contains (SoldierType.Infantry) && typeHashSet.Contains (SoldierType.Cavalry)) {
			totalEnemyNum = 8;
		} else if (typeHashSet.Contains (SoldierType.Infantry) || typeHashSet.Contains (SoldierType.Cavalry)) {
			totalEnemyNum = 4;
		}


		// HashSet enumeration order decides each formation's list index, and so which
		// HeadToDistance entry it gets.
		foreach (SoldierType type in typeHashSet)
		{
			if(type == SoldierType.Infantry)
			{
				SoltaTo.Map.InfantryFormationData formation = new SoltaTo.Map.InfantryFormationData();
                SoltaTo.Map.ArmyFormation infantryFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,formation,totalEnemyNum);
				m_singleTypeFormations.Add(infantryFormation);
				int index = m_singleTypeFormations.IndexOf(infantryFormation);
				infantryFormation.Data.DistanceToHead = SoltaTo.Map.ArmyFormationData.HeadToDistance[index];
			}
			else if(type == SoldierType.Cavalry)
			{
				SoltaTo.Map.CalavlryFormationData formation = new SoltaTo.Map.CalavlryFormationData();
				if(typeHashSet.Contains(SoldierType.Infantry))
				{
					// When infantry is present, cavalry start at surround slot 4, after the
					// infantry's slots.
					formation.ArrangeIndex = 4;
				}
				else
				{
					formation.ArrangeIndex = 0;
				}
                SoltaTo.Map.ArmyFormation cavalryFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,formation,totalEnemyNum);
				m_singleTypeFormations.Add(cavalryFormation);
				int index = m_singleTypeFormations.IndexOf(cavalryFormation);
				cavalryFormation.Data.DistanceToHead = SoltaTo.Map.ArmyFormationData.HeadToDistance[index];
			}
			else if(type == SoldierType.Range)
			{
				SoltaTo.Map.ArcherFormationData formation = new SoltaTo.Map.ArcherFormationData();
                SoltaTo.Map.ArmyFormation archerFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,formation,totalEnemyNum);
				m_singleTypeFormations.Add(archerFormation);
				int index = m_singleTypeFormations.IndexOf(archerFormation);
				archerFormation.Data.DistanceToHead = SoltaTo.Map.ArmyFormationData.HeadToDistance[index];
			}
			else if(type == SoldierType.Chariot)
			{
				SoltaTo.Map.ChariotFormationData formation = new SoltaTo.Map.ChariotFormationData();
                SoltaTo.Map.ArmyFormation chariotFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,formation,totalEnemyNum);
				m_singleTypeFormations.Add(chariotFormation);
				int index = m_singleTypeFormations.IndexOf(chariotFormation);
				chariotFormation.Data.DistanceToHead = SoltaTo.Map.ArmyFormationData.HeadToDistance[index];
			}
		}

        SoltaTo.Map.MarchLionFormationData lionFormation = new SoltaTo.Map.MarchLionFormationData();
        SoltaTo.Map.LionFormation singleLionFormation = new SoltaTo.Map.LionFormation(this.rootEntity, lionFormation);
        m_singleTypeFormations.Add(singleLionFormation);

        for (int i = 0; i < m_singleTypeFormations.Count;i++)
		{
			SoltaTo.Map.MarchFormation single =  m_singleTypeFormations[i];
			single.Init();
		}
	}

	/// <summary>
	/// Current layout. Each soldier-type group becomes one formation whose depth is its row count.
	/// Formations are stacked back from the head in grouping order, and all of them are created
	/// before any Init runs.
	/// </summary>
	void CreateFormations()
	{
		m_singleTypeFormations = new List<SoltaTo.Map.MarchFormation>();
		Dictionary<int, SoltaTo.Map.MarchSoliderInfoVO> localArmyDic = rootVo.TroopsData.TroopDic;
		Dictionary<int, SoltaTo.Map.MarchSoliderInfoVO> hurtLocalArmyDic = rootVo.HurtTroopsData.TroopDic;

        // Folds the hurt count of each type into its healthy entry. The sum is written back into
        // rootVo.TroopsData, so that VO carries the combined number afterwards. Hurt types with no
        // healthy entry are not added.
        foreach (var item in localArmyDic){
			int type = item.Key;
			SoltaTo.Map.MarchSoliderInfoVO vo = item.Value;
			if(hurtLocalArmyDic.ContainsKey(type))
			{
				vo.TotolNum += hurtLocalArmyDic[type].TotolNum;
			}
		}

		// Deferred query: the foreach below and each Any call run the grouping again and build new
		// MarchSoldierTypeInfo objects.
		var sameTypeGroups = from x in localArmyDic.Values 
			group x by x.Type
				into g
				select new SoltaTo.Map.MarchSoldierTypeInfo(g,g.Key);
		// totalEnemyNum is a running sum, so each formation receives the total of its own units
		// plus those of earlier groups. Example: infantry with 8 units followed by cavalry with 8
		// gives 8 to the infantry formation and 16 to the cavalry one. totalrowCount counts the
		// rows placed so far, and distanceSoFar is the depth used so far.
		int totalEnemyNum = 0;
		int totalrowCount = 0;
		float distanceSoFar = 0.0f;


        foreach (var sameTypeGroup in sameTypeGroups)
		{
			SoldierType soldierType = sameTypeGroup.MarchSoldierType;
			SoltaTo.Map.MarchSoldierTypeInfo soldierTypeInfo = sameTypeGroup;
			if(soldierType == SoldierType.Infantry)
			{
				SoltaTo.Map.InfantryFormationData infantryFormationData = new SoltaTo.Map.InfantryFormationData();
				infantryFormationData.UnitRowCount = soldierTypeInfo.SingleTypeRowNum;
                totalEnemyNum += infantryFormationData.UnitTotalCount;
				SoltaTo.Map.ArmyFormation infantryFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,infantryFormationData,totalEnemyNum);
                infantryFormation.Data.DistanceToHead = distanceSoFar;
                m_singleTypeFormations.Add(infantryFormation);
                totalrowCount += infantryFormationData.UnitRowCount;
                // The next formation starts behind this one. Example: 2 rows at interval 0.1 move
                // the next head back by 0.2 plus ColumnSpacing.
                distanceSoFar += infantryFormationData.UnitRowCount * infantryFormationData.UnitRowInterval + SoltaTo.Map.ArmyFormationData.ColumnSpacing;
            }
			else if(soldierType == SoldierType.Cavalry)
			{
				SoltaTo.Map.CalavlryFormationData calavlryFormationData = new SoltaTo.Map.CalavlryFormationData();
				// totalrowCount covers only the groups enumerated before this one, giving 4 slots
				// per earlier row. With 2 infantry rows ahead, the cavalry start at slot 8.
				if(sameTypeGroups.Any(x=>x.MarchSoldierType == SoldierType.Infantry))
				{
					calavlryFormationData.ArrangeIndex = totalrowCount*4;
				}
				else
				{
					calavlryFormationData.ArrangeIndex = 0;
				}
				calavlryFormationData.UnitRowCount = soldierTypeInfo.SingleTypeRowNum;
                totalEnemyNum += calavlryFormationData.UnitTotalCount;

                SoltaTo.Map.ArmyFormation cavalryFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,calavlryFormationData,totalEnemyNum);
                cavalryFormation.Data.DistanceToHead = distanceSoFar;
                m_singleTypeFormations.Add(cavalryFormation);
                totalrowCount += calavlryFormationData.UnitRowCount;
                distanceSoFar += calavlryFormationData.UnitRowCount * calavlryFormationData.UnitRowInterval + SoltaTo.Map.ArmyFormationData.ColumnSpacing;
            }
			else if(soldierType == SoldierType.Range)
			{
				SoltaTo.Map.ArcherFormationData archerFormationData = new SoltaTo.Map.ArcherFormationData();
				archerFormationData.UnitRowCount = soldierTypeInfo.SingleTypeRowNum;
                totalEnemyNum += archerFormationData.UnitTotalCount;
				SoltaTo.Map.ArmyFormation archerFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,archerFormationData,totalEnemyNum);
                m_singleTypeFormations.Add(archerFormation);
                // DistanceToHead is set after Add here; the order does not matter because Init
                // runs later for all formations.
                archerFormation.Data.DistanceToHead = distanceSoFar;
                totalrowCount += archerFormationData.UnitRowCount;
                distanceSoFar += archerFormationData.UnitRowCount * archerFormationData.UnitRowInterval + SoltaTo.Map.ArmyFormationData.ColumnSpacing;
            }
			else if(soldierType == SoldierType.Chariot)
			{
				SoltaTo.Map.ChariotFormationData chariotFormationData = new SoltaTo.Map.ChariotFormationData();
				chariotFormationData.UnitRowCount = soldierTypeInfo.SingleTypeRowNum;
				chariotFormationData.UnitColumnCount = soldierTypeInfo.SingleTypeColumnNum;
				// The columns share a width of 1, so 4 columns give 0.25 each. This is float
				// division, so a column count of 0 gives infinity rather than an exception.
				chariotFormationData.UnitColumnInterval = 1.0f / chariotFormationData.UnitColumnCount;
                totalEnemyNum += chariotFormationData.UnitTotalCount;
                SoltaTo.Map.ArmyFormation chariotFormation = new SoltaTo.Map.ArmyFormation(this.rootEntity,chariotFormationData,totalEnemyNum);

                m_singleTypeFormations.Add(chariotFormation);
                // The extra 0.12 pushes the chariots back without changing distanceSoFar, so the
                // next formation keeps the unshifted spacing.
                chariotFormation.Data.DistanceToHead = distanceSoFar + 0.12f;
                totalrowCount = totalrowCount + chariotFormationData.UnitRowCount;
                distanceSoFar += chariotFormationData.UnitRowCount * chariotFormationData.UnitRowInterval + SoltaTo.Map.ArmyFormationData.ColumnSpacing;
            }
		}

        // The lion formation is added only when the VO has lion pet info. Its DistanceToHead is
        // whatever MarchLionFormationData holds, not distanceSoFar.
        if (rootVo.LionPetInfo != null)
        {
            SoltaTo.Map.MarchLionFormationData lionFormation = new SoltaTo.Map.MarchLionFormationData();
            SoltaTo.Map.LionFormation singleLionFormation = new SoltaTo.Map.LionFormation(this.rootEntity, lionFormation);
            m_singleTypeFormations.Add(singleLionFormation);
        }

        // Init runs only once the list is complete, using the DistanceToHead values set above.
        for (int i = 0; i < m_singleTypeFormations.Count;i++)
		{
			SoltaTo.Map.MarchFormation single =  m_singleTypeFormations[i];
			single.Init();
		}
	}

    /// <summary>
    /// Only forward marches fade in. Each formation is hidden and then faded in after
    /// DistanceToHead / Speed, so rear formations appear later. Example: a distance of 0.6 at speed
    /// 0.3 gives a delay of 2.
    /// </summary>
    public void FadeIn()
    {
        if (rootVo.StepType == SoltaTo.Map.MarchStepType.Forward)
        {
            for (int i = 0; i < m_singleTypeFormations.Count; i++)
            {
                m_singleTypeFormations[i].Hide();
                float toHeadDistance = m_singleTypeFormations[i].Data.DistanceToHead;
                float delay = toHeadDistance / rootVo.Speed;
                m_singleTypeFormations[i].FadeIn(delay);
            }
        }
    }

	public override void Hide ()
	{
        for (int i = 0; i < m_singleTypeFormations.Count; i++)
		{
			m_singleTypeFormations[i].Hide();
		}		
	}

	public override void Show ()
	{
        for (int i = 0; i < m_singleTypeFormations.Count; i++)
		{
			m_singleTypeFormations[i].Show();
		}
	}

	public override void Action ()
	{
		// attackDir is 30% of the start-to-target vector, and the same 0.3 is passed as the
		// radius. Each formation decides how to use them.
		float radius = 0.3f;
		Vector2 attackDir = rootVo.TargetPos - rootVo.StartPos;
		attackDir = attackDir*radius;
        for (int i = 0; i < m_singleTypeFormations.Count; i++)
        {
            m_singleTypeFormations[i].Action(attackDir, radius);
        }
	}

	public override void UpdateExecutor(SoltaTo.Map.MarchRootVO vo)
	{
		// When the new VO's start and target are the current ones swapped, the march has reversed,
		// so the units are first laid out again for the new direction. The comparison needs the
		// old rootVo, which is why the assignment comes after it.
		if(this.rootVo.StartPos == vo.TargetPos && this.rootVo.TargetPos == vo.StartPos)
		{
            for (int i = 0; i < m_singleTypeFormations.Count; i++)
            {
                m_singleTypeFormations[i].ResetPosition(vo);
            }
        }
        this.rootVo = vo;
        for (int i = 0; i < m_singleTypeFormations.Count; i++)
        {
            m_singleTypeFormations[i].UpdateFormation(vo);
        }		

	}

	/// <summary>
	/// Formations are destroyed before the list is cleared, and the base executor is destroyed
	/// last.
	/// </summary>
	public override void Destroy ()
	{
        for (int i = 0; i < m_singleTypeFormations.Count; i++)
        {
            m_singleTypeFormations[i].Destroy();
        }

		this.m_singleTypeFormations.Clear ();

		base.Destroy ();
    }

	/// <summary>
	/// Not reached through CreateModel, which this class overrides, so this executor leaves ViewObj
	/// unset.
	/// </summary>
	public override GameObject CreateModelFromResource ()
	{
		return null;
	}
}
