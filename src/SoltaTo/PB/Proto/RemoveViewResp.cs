/*
 * Protobuf-net response numbered 9115, next to RemoveViewReq's 9114, with no declared fields; only
 * unknown fields kept through IExtensible can give it a non-empty body.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RemoveViewResp")]
    public class RemoveViewResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9115)]
            ID = 9115
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
