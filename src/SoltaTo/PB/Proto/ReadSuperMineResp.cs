/*
 * Protobuf reply numbered 9101 mixing three varint integers, gather_value, produce_value and time,
 * with two floats, produce_speed and total_produce_speed, each optional with a zero default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ReadSuperMineResp")]
    public class ReadSuperMineResp : IExtensible
    {
        private int _gather_value;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"gather_value", DataFormat = DataFormat.TwosComplement)]
        public int gather_value
        {
            get { return _gather_value; }
            set { _gather_value = value; }
        }

        private float _produce_speed;
        /// <summary>
        /// FixedSize stores the float as four bytes whatever its value, so 2.5f costs the same as
        /// 1000f; only a value equal to 0f is skipped as the default.
        /// </summary>
        [DefaultValue(0f)]
        [ProtoMember(2, IsRequired = false, Name = @"produce_speed", DataFormat = DataFormat.FixedSize)]
        public float produce_speed
        {
            get { return _produce_speed; }
            set { _produce_speed = value; }
        }

        private int _produce_value;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"produce_value", DataFormat = DataFormat.TwosComplement)]
        public int produce_value
        {
            get { return _produce_value; }
            set { _produce_value = value; }
        }

        private int _time;
        /// <summary>
        /// A plain int varint; 0 is dropped on write, so a zero time and a missing one both decode
        /// as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }

        private float _total_produce_speed;
        /// <summary>
        /// Same encoding as produce_speed, a 32-bit fixed float under tag 5, so it carries float
        /// precision of about seven significant digits.
        /// </summary>
        [DefaultValue(0f)]
        [ProtoMember(5, IsRequired = false, Name = @"total_produce_speed", DataFormat = DataFormat.FixedSize)]
        public float total_produce_speed
        {
            get { return _total_produce_speed; }
            set { _total_produce_speed = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9101)]
            ID = 9101
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
