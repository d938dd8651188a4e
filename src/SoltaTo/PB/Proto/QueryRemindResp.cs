/*
 * Reply to a remind query that gives a list of Remind objects under message id 1308. It is the
 * matching reply to the empty QueryRemindReq.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryRemindResp")]
    public class QueryRemindResp : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<Remind> _remind = new global::System.Collections.Generic.List<Remind>();
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1308)]
            ID = 1308

        }

        /// <summary>
        /// The property name is singular, but the field is repeated on the wire: each Remind is its
        /// own tag-1 embedded message. The list starts empty and is never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"remind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Remind> remind
        {
            get { return _remind; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
