/*
 * Field-less protobuf reply numbered 9083, one above QuitUnionReq; it serializes to zero bytes
 * unless its extension object holds fields from the wire that this class does not declare.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"QuitUnionResp")]
    public class QuitUnionResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9083)]
            ID = 9083
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
