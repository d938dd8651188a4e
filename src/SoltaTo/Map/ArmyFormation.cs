/*
 * Places the units of one soldier type as a grid behind the march head and passes update,
 * visibility, fade and destroy calls on to them. Units join m_units only in their creation
 * callback, so every loop works on the units created so far rather than on the full grid. For
 * melee units, Action spreads them on an arc around the target, with the arc divided by the
 * surround count that ArmyExecutor passed in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


namespace SoltaTo.Map{
	public class ArmyFormation:MarchFormation{
		/// <summary>
		/// Filled by the creation callbacks in the order they fire.
		/// </summary>
		List<ArmyEntity> m_units;

		/// <summary>
		/// Surround slot count shared with the other formations; it divides the attack arc.
		/// </summary>
		int m_totalSurroundNum;
		float m_AttackRadius = 0.5f;

		public ArmyFormation ()
		{

		}

		public ArmyFormation(MarchRootEntity entity,ArmyFormationData data,int totalSurroundNum)
		{
			this.m_formationData = data;
			this.rootEntity = entity;
			this.m_rootVo = rootEntity.EntityVO;
			m_totalSurroundNum = totalSurroundNum;
		}

		/// <summary>
		/// Column i is a sideways slot and row j a step back along the march. Example: with 3
		/// columns at interval 0.3, startPos is 0.3 to the side and the step is 2*0.3/4 = 0.15. The
		/// columns land at 0.15, 0 and -0.15, centred on the axis.
		/// </summary>
		public override void Init(){

			m_units = new List<ArmyEntity>();
			var columnInterval = m_formationData.UnitColumnInterval;
			var rowInterval = m_formationData.UnitRowInterval;
			var unitoffset = MathUtiExtensions.VerticalNormalize(m_rootVo.WorldDir);
			var DirN = m_rootVo.WorldDir.normalized;

			float soldierOffset = columnInterval+0.02f;
			if(this.m_formationData is ChariotFormationData){   
				soldierOffset = columnInterval+0.08f;
			}
			Vector2 startPos = unitoffset*columnInterval - DirN*m_formationData.DistanceToHead;
			var spaceColumnCount = m_formationData.UnitColumnCount;
			var spaceRowCount = m_formationData.UnitRowCount;


			for (int i = 0; i < spaceColumnCount;i++)
			{
				for (int j = 0; j < spaceRowCount;j++)
				{
					// pos is declared inside the loop, so each callback captures its own position.
					Vector2 pos = startPos - unitoffset*((i+1)*(2*columnInterval/(m_formationData.UnitColumnCount+1))) - DirN*j*rowInterval;
					var armyEntity = new ArmyEntity(rootEntity,m_formationData.ArmyUnitData);
					armyEntity.ExternalCallBack = delegate(object obj) {
						ArmyEntity entity = obj as ArmyEntity;
						if (entity != null)
						{
							entity.SetPosition(pos);
							m_units.Add(entity);
						}
						
						
					};
					armyEntity.Create(m_rootVo);

				}
			}
		}

		public override void ResetPosition(SoltaTo.Map.MarchRootVO vo){	
			ResetPos (vo);
		}

		/// <summary>
		/// Older reset that lines all units up in one row across UnitTotalCount slots and ignores
		/// rows.
		/// </summary>
		void OldResetPos(SoltaTo.Map.MarchRootVO vo)
		{
			var unitoffset = m_formationData.UnitColumnInterval;
			Vector2 vertialDir = MathUtiExtensions.VerticalNormalize (vo.WorldDir);
			Vector2 DirN =  vo.WorldDir.normalized;
			Vector2 startPos  = vertialDir * unitoffset - DirN * m_formationData.DistanceToHead;
			for (int i = 0; i < m_units.Count;i++)
			{
				ArmyEntity item =  m_units[i];
				item.SetPosition(startPos - vertialDir*((i+1)*(2*unitoffset/(m_formationData.UnitTotalCount+1))));
			}
		}

		/// <summary>
		/// Same layout as Init. It uses index i + j*UnitColumnCount into m_units and skips
		/// indexes whose unit has not been added yet.
		/// </summary>
		void ResetPos(SoltaTo.Map.MarchRootVO vo)
		{
			var columnInterval = m_formationData.UnitColumnInterval;
			var rowInterval = m_formationData.UnitRowInterval;
			var unitoffset = MathUtiExtensions.VerticalNormalize (vo.WorldDir);
			var DirN =  vo.WorldDir.normalized;
			Vector2 startPos  = unitoffset * columnInterval - DirN * m_formationData.DistanceToHead;
			var spaceColumnCount = m_formationData.UnitColumnCount;
			var spaceRowCount = m_formationData.UnitRowCount;
			for (int i = 0; i < spaceColumnCount;i++)
			{
				for (int j = 0; j < spaceRowCount;j++)
				{
					if (i+j*m_formationData.UnitColumnCount >= m_units.Count) continue;
					var item = m_units[i+j*m_formationData.UnitColumnCount];
					item.SetPosition(startPos - unitoffset*((i+1)*(2*columnInterval/(m_formationData.UnitColumnCount+1))) - DirN*j*rowInterval);
				}
			}
		}

		public override void UpdateFormation (SoltaTo.Map.MarchRootVO vo)
		{
			for (int i = 0; i < m_units.Count;i++)
			{
				m_units[i].UpdateEntity(vo);
			}

		}

		public override void Hide ()
		{
			for (int i = 0; i < m_units.Count;i++)
			{
				m_units[i].Hide();
			}
		}

		public override void Show ()
		{
			for (int i = 0; i < m_units.Count;i++)
			{
				m_units[i].Show();
			}
		}

        public override void FadeIn(float dealy = 0.0f)
        {
            for (int i = 0; i < m_units.Count; i++)
            {
                m_units[i].FadeIn(dealy);
            }
        }

        public override void FadeOut(float dealy = 0.0f)
        {
            for (int i = 0; i < m_units.Count; i++)
            {
                m_units[i].FadeOut(dealy);
            }
        }

        public override void Action (Vector2 deltaPos,float radius)
		{
			Attack (deltaPos,radius);
		}

		/// <summary>
		/// Melee types (no missile) move to positions on the arc; missile types attack in place
		/// through MissileAttack.
		/// </summary>
		public void Attack(Vector2 deltaPos,float radius)
		{
			if(m_formationData.ArmyUnitData.ArmyMissile == MissileType.None)
			{
				//计算队伍到达攻击点的位置偏移(deltaPos除外)
				Vector2[] ret = CalcFormationAttackPos();
				for (int i = 0; i < m_units.Count;i++)
				{
					m_units[i].Attack(ret[i],radius);
				}
			}else{
				//计算攻击目标点 （弓箭兵）
				for (int i = 0; i < m_units.Count;i++)
				{
					m_units[i].MissileAttack();
				}
			}
		}


        /// <summary>
        /// Returns one local-space position per unit in m_units, in the same index order that
        /// Attack uses.
        /// </summary>
        public Vector2[] CalcFormationAttackPos(){
			int count = m_units.Count;
			Vector2 dirVec = m_rootVo.WorldDir;
			Vector2 formationDir = MathUtiExtensions.VerticalNormalize (dirVec);
			float formationAngle = MathUtiExtensions.AngleFromPositiveXAxis (formationDir);
			float baseAngle = MathUtiExtensions.AngleFromPositiveXAxis (dirVec);


			//特殊处理 如果队伍水平(固定)
			if(Mathf.Abs (baseAngle - 90f) <= 2.0f)
			{
				// Headings within 2 degrees of 90 or 270 get a fixed arc start of 180 or 0.
				formationAngle = 180f;
			} 
			else if(Mathf.Abs (baseAngle - 270f) <= 2.0f)
			{
				formationAngle = 0f;
			}

			// The arc spans 180 degrees, or 270 when the surround count is above 12.
			float totalAngle = 180f;
			if(m_totalSurroundNum > 12)//一直围攻
			{ 
				totalAngle = 270f;
			}

			Vector2[] result = new Vector2[count];
			for (int i = 0; i < count;i++)
			{
				// Slots are spaced totalAngle/(N-1) apart. Example: with N=8, an arc of 180 and
				// ArrangeIndex 8, the spacing is about 25.7, so unit 0 sits at 205.7 degrees plus
				// formationAngle.
				float currentAngle = (i+m_formationData.ArrangeIndex)*(totalAngle/(m_totalSurroundNum-1));
				currentAngle = (currentAngle + formationAngle) % 360;
				// The point is 0.5 from the world target and is then converted into the root
				// entity's local space.
				Vector3 unitPos = new Vector3(m_rootVo.WorldTargetPos.x+m_AttackRadius*Mathf.Cos(currentAngle*Mathf.Deg2Rad), m_rootVo.WorldTargetPos.y +m_AttackRadius * Mathf.Sin(currentAngle*Mathf.Deg2Rad));
				unitPos = rootEntity.EntityObj.transform.InverseTransformPoint(unitPos);
				result[i] = unitPos;
			}
			return result;
		}

        /// <summary>
        /// Each unit is destroyed with true, then the list is cleared.
        /// </summary>
        public override void Destroy()
        {
            for (int i = 0; i < m_units.Count; i++)
            {
                m_units[i].Destroy(true);
            }
            this.m_units.Clear();
        }
    }
}
