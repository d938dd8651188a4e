/*
 * Wraps the whole table of SoldierSkillPB rows as one message whose repeated field 1 carries every
 * row. The list is created once and has no setter, so deserializing adds rows into it, and an
 * empty list writes nothing.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SoldierSkillData")]
    public class SoldierSkillData : IExtensible
    {
        private readonly List<SoldierSkillPB> _soldierSkillPB = new List<SoldierSkillPB>();
        [ProtoMember(1, Name = @"soldierSkillPB", DataFormat = DataFormat.Default)]
        public List<SoldierSkillPB> soldierSkillPB
        {
            get { return _soldierSkillPB; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
