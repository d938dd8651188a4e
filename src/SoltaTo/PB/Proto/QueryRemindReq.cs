/*
 * Empty request with message id 1307 and no declared fields. Its reply, QueryRemindResp under
 * 1308, carries the Remind list, and any bytes received for this message are kept only in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QueryRemindReq")]
    public class QueryRemindReq : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoContract(Name = @"DEF")]
        public enum DEF
        {

            [global::ProtoBuf.ProtoEnum(Name = @"ID", Value = 1307)]
            ID = 1307

        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
