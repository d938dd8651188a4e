/*
 * Holds a progress snapshot: last_update_time, line_pos_rate, pass_time and total_time as ints,
 * plus a float speed at field 4. Unlike the request and response types, it declares no DEF.ID
 * constant.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"LineProgress")]
    public class LineProgress : IExtensible
    {
        /// <summary>
        /// The time fields are signed 32-bit varints with no unit stated here. A field left at 0 is
        /// not written, so an unset time and a time of 0 read back alike.
        /// </summary>
        private int _last_update_time;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"last_update_time", DataFormat = DataFormat.TwosComplement)]
        public int last_update_time
        {
            get { return _last_update_time; }
            set { _last_update_time = value; }
        }

        private int _line_pos_rate;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"line_pos_rate", DataFormat = DataFormat.TwosComplement)]
        public int line_pos_rate
        {
            get { return _line_pos_rate; }
            set { _line_pos_rate = value; }
        }

        private int _pass_time;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"pass_time", DataFormat = DataFormat.TwosComplement)]
        public int pass_time
        {
            get { return _pass_time; }
            set { _pass_time = value; }
        }

        /// <summary>
        /// speed is written as fixed32, so it always takes four bytes when present, whatever its
        /// value. A speed equal to the default 0f is omitted.
        /// </summary>
        private float _speed;
        [DefaultValue(0f)]
        [ProtoMember(4, IsRequired = false, Name = @"speed", DataFormat = DataFormat.FixedSize)]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private int _total_time;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"total_time", DataFormat = DataFormat.TwosComplement)]
        public int total_time
        {
            get { return _total_time; }
            set { _total_time = value; }
        }

        /// <summary>
        /// This field holds fields the class does not declare, so data from a wider schema survives
        /// a read-then-write round trip. Extensible creates the object only when it is called with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
