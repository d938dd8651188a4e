/*
 * Request that names mails by integer id under message id 1302. The reply type is
 * ReceiveAttachmentResp under 1303.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReceiveAttachmentReq")]
    public class ReceiveAttachmentReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _mail_ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1302)]
            ID = 1302

        }

        /// <summary>
        /// Tag 1 repeats once per id using two's-complement varint encoding. The list exists from
        /// construction, so callers fill it with Add or AddRange and never see null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"mail_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> mail_ids
        {
            get { return _mail_ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
