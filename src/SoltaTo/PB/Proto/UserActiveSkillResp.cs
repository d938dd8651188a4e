/*
 * Response with three varint ints, skill_state, start_time and total_time, in fields 1 to 3, under
 * DEF.ID 9163.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UserActiveSkillResp")]
    public class UserActiveSkillResp : IExtensible
    {
        /// <summary>
        /// Kept as a plain int, so any value round-trips unchanged.
        /// </summary>
        private int _skill_state;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"skill_state", DataFormat = DataFormat.TwosComplement)]
        public int skill_state
        {
            get { return _skill_state; }
            set { _skill_state = value; }
        }

        /// <summary>
        /// A 32-bit signed int, so it holds at most 2147483647; this class fixes no unit.
        /// </summary>
        private int _start_time;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"start_time", DataFormat = DataFormat.TwosComplement)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        /// <summary>
        /// Independent of start_time here; the class computes no end time from the two. A 0 is
        /// omitted on write.
        /// </summary>
        private int _total_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9163)]
            ID = 9163
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
