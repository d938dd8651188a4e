/*
 * Request for mails that gives an integer type and the client's count, under message id 1300.
 * FetchMailResp answers under 1301 and echoes the type field.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FetchMailReq")]
    public class FetchMailReq : global::ProtoBuf.IExtensible
    {
        private int _type;
        private int _client_count;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1300)]
            ID = 1300

        }

        /// <summary>
        /// Both fields are required and encoded as two's-complement varints. A 0 is still written,
        /// and a negative value takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// No range check is made here, so any int value for client_count is accepted and sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"client_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int client_count
        {
            get { return _client_count; }
            set { _client_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
