/*
 * Wraps one GatherEntity for a gather march. The entity is created through the base CreateModel
 * path, which also sets ViewObj. UpdateExecutor stores the new VO and updates the entity, creating
 * it when missing; that path leaves ViewObj as it was. Destroy runs the base first, then the
 * entity's.
 */
using UnityEngine;

namespace SoltaTo.Map{
	public class GatherExecutor:MarchExecutor{

		private GatherEntity gatherEntity;
		private MarchRootVO rootVo;
		private MarchRootEntity rootEntity;
		public GatherExecutor()
		{

		}

		public GatherExecutor(MarchRootEntity entity)
		{
			rootEntity = entity;
			rootVo = entity.EntityVO;
		}

		public override UnityEngine.GameObject CreateModelFromResource ()
		{
			gatherEntity = new GatherEntity(rootEntity);
			gatherEntity.Create(rootVo);
			ViewObj = gatherEntity.EntityObj;
			return gatherEntity.EntityObj;
		}

		public override void UpdateExecutor (SoltaTo.Map.MarchRootVO vo)
		{
			rootVo = vo;
			if(gatherEntity != null)
			{
				gatherEntity.UpdateEntity(rootVo);
			}
			else{
				gatherEntity = new GatherEntity(rootEntity);
				gatherEntity.Create(rootVo);
			}
		}


		public override void Destroy ()
		{
			base.Destroy ();

            if (gatherEntity)
				gatherEntity.Destroy(true);
		}
	}

}
