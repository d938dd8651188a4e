/*
 * Request that lists mail ids under message id 1320. ReadMailResp, under 1321, has an identical
 * mail_ids list on the same tag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReadMailReq")]
    public class ReadMailReq : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<int> _mail_ids = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1320)]
            ID = 1320

        }

        /// <summary>
        /// Ids are written one varint per element, not packed, so n ids cost n tag bytes plus their
        /// varints. The list is filled in place, with no deduplication or range checks.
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
