/*
 * Contract for one group within a march. Subclass constructors fill the three protected fields.
 * ArmyExecutor calls Init on each formation after creating it and reads Data for its
 * DistanceToHead.
 */
using UnityEngine;

namespace SoltaTo.Map{
	public abstract class MarchFormation {
		
		protected MarchRootVO m_rootVo;
		protected MarchRootEntity rootEntity;
		protected ArmyFormationData m_formationData;

		public abstract void Init();

		public abstract void ResetPosition(SoltaTo.Map.MarchRootVO vo);

		public abstract void UpdateFormation(SoltaTo.Map.MarchRootVO vo);

		public abstract void Hide();

		public abstract void Show();

        public abstract void FadeIn(float dealy = 0);

        public abstract void FadeOut(float dealy = 0);

        public abstract void Action(Vector2 deltaPos,float radius);

		public abstract void Destroy();

		protected MarchFormation ()
		{

		}

		public ArmyFormationData  Data
		{
			get{ return m_formationData; }
		}
	}
}
