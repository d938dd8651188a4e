/*
 * An abstract NPC base that adds nothing to Entity, and the NPC VO, whose ServerID is the key
 * EntityMgr uses.
 */
using UnityEngine;
using SoltaTo.Util;

namespace SoltaTo.Entity
{
    public abstract class NpcEntity<T> : Entity<T> where T : IEntityVO
    {
        protected NpcEntity() { }
    }

    public class NpcEntityVO : IEntityVO
    {
        public NpcEntityVO() { }
        public int ServerID { get; set; }
        public int ConfigID { get; set; }
    }
}
