/*
 * Protobuf reply numbered 9099 with an embedded Proportion power in field 1 and an integer
 * return_rate in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ReadMagicPowerResp")]
    public class ReadMagicPowerResp : IExtensible
    {
        /// <summary>
        /// Null by default; when null nothing is written for field 1, and a reader sees null if the
        /// sender left it out.
        /// </summary>
        private Proportion _power = null;
        [ProtoMember(1, IsRequired = false, Name = @"power", DataFormat = DataFormat.Default)]
        public Proportion power
        {
            get { return _power; }
            set { _power = value; }
        }

        private int _return_rate;
        /// <summary>
        /// A return_rate of 0 is the default and is skipped on write; decoding an absent field
        /// yields 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"return_rate", DataFormat = DataFormat.TwosComplement)]
        public int return_rate
        {
            get { return _return_rate; }
            set { _return_rate = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9099)]
            ID = 9099
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
