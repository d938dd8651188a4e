/*
 * Request carrying one skill_id in field 1, under DEF.ID 9162.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UserActiveSkillReq")]
    public class UserActiveSkillReq : IExtensible
    {
        /// <summary>
        /// Any int is accepted, with no range check. A skill_id of 0 is omitted on write and reads
        /// back as 0 when absent.
        /// </summary>
        private int _skill_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9162)]
            ID = 9162
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
