using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ActiveSkillInfo")]
    public class ActiveSkillInfo : IExtensible
    {
        /// <summary>
        /// All three fields are left off the wire while 0, so an absent field and a zero read the
        /// same.
        /// </summary>
        private int _skill_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }

        private int _start_time;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"start_time", DataFormat = DataFormat.TwosComplement)]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        /// <summary>
        /// Plain varint (TwosComplement): a negative value takes ten bytes on the wire.
        /// </summary>
        private int _total_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
