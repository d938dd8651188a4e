/*
 * Same lifecycle as the AI component: Init subscribes the empty Update to
 * TimeDataMgr.OnUpdateEvent, Destroy unsubscribes it, and the owner is cleared only when
 * isDestroyData is true.
 */
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
    public class NpcMoveComponent<T> : IEntityComponent where T : IEntityVO
    {
        #region Member
        NpcEntity<T> EntityOwner;
        #endregion

        #region IEntityComponent
        public NpcMoveComponent(NpcEntity<T> entity)
        {
            EntityOwner = entity;
        }

        public void Init()
        {
            TimeDataMgr.Instance.OnUpdateEvent += Update;
        }
        public void Refresh() { }
        public void Update() { }
        public void Destroy(bool isDestroyData=true)
        {
            TimeDataMgr.Instance.OnUpdateEvent -= Update;
            if(isDestroyData)
            EntityOwner = null;
        }
        #endregion
    }
}
