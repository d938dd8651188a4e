/*
 * Reply describing skill state in three repeated fields: cooling and engaged entries as
 * ActiveSkillInfo messages, and enabled skills as bare integers, tagged with DEF.ID 9033. Each
 * list is created with the object and exposed without a setter, so callers fill it with Add and
 * deserialization appends to it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"EnableActiveSkillLstResp")]
    public class EnableActiveSkillLstResp : IExtensible
    {
        /// <summary>
        /// Readonly and initialised here, so the list is never null; an empty list writes nothing
        /// at all.
        /// </summary>
        private readonly List<ActiveSkillInfo> _cooling_skill_lst = new List<ActiveSkillInfo>();
        [ProtoMember(1, Name = @"cooling_skill_lst", DataFormat = DataFormat.Default)]
        public List<ActiveSkillInfo> cooling_skill_lst
        {
            get { return _cooling_skill_lst; }
        }

        private readonly List<int> _enabled_skill_lst = new List<int>();
        /// <summary>
        /// Not packed: every integer is written with its own field-2 tag as a varint, so n entries
        /// cost n tags.
        /// </summary>
        [ProtoMember(2, Name = @"enabled_skill_lst", DataFormat = DataFormat.TwosComplement)]
        public List<int> enabled_skill_lst
        {
            get { return _enabled_skill_lst; }
        }

        private readonly List<ActiveSkillInfo> _engaged_skill_lst = new List<ActiveSkillInfo>();
        [ProtoMember(3, Name = @"engaged_skill_lst", DataFormat = DataFormat.Default)]
        public List<ActiveSkillInfo> engaged_skill_lst
        {
            get { return _engaged_skill_lst; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9033)]
            ID = 9033
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
