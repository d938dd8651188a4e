/*
 * Component that hooks its empty Update to TimeDataMgr's update event in Init and unhooks it in
 * Destroy. The owner reference is dropped only when isDestroyData is true, so Destroy(false)
 * followed by a rebuild keeps the same owner.
 */
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
    public class NpcAIComponent<T> : IEntityComponent where T : IEntityVO
    {        
        #region Member
        NpcEntity<T> EntityOwner;
        #endregion

        #region IEntityComponent
        public NpcAIComponent(NpcEntity<T> entity)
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
            if (isDestroyData)
            EntityOwner = null;
        }
        #endregion
    }
}
