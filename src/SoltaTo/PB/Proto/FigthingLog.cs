/*
 * Records one fight as a protobuf-net message: an integer winner id, a multi flag, attacker and
 * defender BitPlayer records and an integer time. Every tag is marked required, so each field is
 * written on every serialization, including a false flag or a zero time. The two BitPlayer members
 * are nested messages, written in full inside this one.
 */
namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FigthingLog")]
    public class FigthingLog : global::ProtoBuf.IExtensible
    {
        private int _win_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"win_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int win_id
        {
            get { return _win_id; }
            set { _win_id = value; }
        }
        /// <summary>
        /// With the Default format a bool goes out as a single varint byte, 0 or 1.
        /// </summary>
        private bool _is_multi;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"is_multi", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_multi
        {
            get { return _is_multi; }
            set { _is_multi = value; }
        }
        private BitPlayer _atk_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"atk_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BitPlayer atk_info
        {
            get { return _atk_info; }
            set { _atk_info = value; }
        }
        private BitPlayer _def_info;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"def_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BitPlayer def_info
        {
            get { return _def_info; }
            set { _def_info = value; }
        }
        /// <summary>
        /// ZigZag keeps a negative time short: -3 encodes as 5, one byte.
        /// </summary>
        private int _time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
