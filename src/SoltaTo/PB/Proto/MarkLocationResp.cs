/*
 * Reply under message id 3201 that returns a MapLabel together with a required total.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarkLocationResp")]
    public class MarkLocationResp : global::ProtoBuf.IExtensible
    {
        private MapLabel _mark;
        private int _total;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 3201)]
            ID = 3201

        }

        /// <summary>
        /// Tag 1 carries the MapLabel as an embedded submessage, the same tag number used for mark
        /// in MarkLocationReq.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MapLabel mark
        {
            get { return _mark; }
            set { _mark = value; }
        }
        /// <summary>
        /// total is a plain required int with no link to mark in this class. It is written even
        /// when 0, and a negative value takes ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
