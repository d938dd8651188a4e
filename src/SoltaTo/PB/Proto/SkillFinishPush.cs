/*
 * Protobuf-net message numbered 9608, in the 96xx range, wrapping a single ActiveSkillInfo at tag
 * 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"SkillFinishPush")]
    public class SkillFinishPush : IExtensible
    {
        /// <summary>
        /// Null until assigned or read; if the sender omits tag 1 it stays null after
        /// deserialization, so handlers must check it before use.
        /// </summary>
        private ActiveSkillInfo _skill_info = null;
        [ProtoMember(1, IsRequired = false, Name = @"skill_info", DataFormat = DataFormat.Default)]
        public ActiveSkillInfo skill_info
        {
            get { return _skill_info; }
            set { _skill_info = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9608)]
            ID = 9608
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
