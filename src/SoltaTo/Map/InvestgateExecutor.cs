/*
 * Wraps one InvestgateEntity for this kind of march. The entity is created through the base
 * CreateModel path, which sets ViewObj. UpdateExecutor stores the new VO and updates the entity,
 * creating it when missing without touching ViewObj. Destroy runs the base first and then destroys
 * the entity with true.
 */
using UnityEngine;

namespace SoltaTo.Map{
	public class InvestgateExecutor:MarchExecutor{

		private InvestgateEntity investgateEntity;
		private MarchRootVO rootVo;
		private MarchRootEntity rootEntity;
		public InvestgateExecutor()
		{

		}

		public InvestgateExecutor(MarchRootEntity entity)
		{
			rootEntity = entity;
			rootVo = entity.EntityVO;
		}

		public override UnityEngine.GameObject CreateModelFromResource ()
		{
			investgateEntity = new InvestgateEntity(rootEntity);
			investgateEntity.Create(rootVo);
			ViewObj = investgateEntity.EntityObj;
			return investgateEntity.EntityObj;
		}

		public override void UpdateExecutor (SoltaTo.Map.MarchRootVO vo)
		{
			rootVo = vo;
			if(investgateEntity != null)
			{
				investgateEntity.UpdateEntity(rootVo);
			}
			else{
				investgateEntity = new InvestgateEntity(rootEntity);
				investgateEntity.Create(rootVo);
			}
		}

		public override void Destroy ()
		{
			base.Destroy ();

            if (investgateEntity)
                investgateEntity.Destroy(true);
		}
	}
}
