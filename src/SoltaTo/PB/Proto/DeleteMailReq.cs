/*
 * Request that names mails to delete by integer id and also carries a count from the client. Its
 * message id, 1316, sits one below the 1317 used by DeleteMailResp.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteMailReq")]
    public class DeleteMailReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _mail_ids = new global::System.Collections.Generic.List<int>();
        private int _client_count;
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1316)]
            ID = 1316

        }

        /// <summary>
        /// The list is created once and exposed only through a getter, so callers add ids to it
        /// instead of replacing it. An empty list puts nothing on the wire for tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mail_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mail_ids
        {
            get { return _mail_ids; }
        }
        /// <summary>
        /// Because the field is required, client_count is written even when it is 0.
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
