/*
 * Protobuf-net response numbered 9119, one above RepatriateGarrisonReq, declaring no fields; its
 * serialized body holds only extension data kept by IExtensible, if any.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RepatriateGarrisonResp")]
    public class RepatriateGarrisonResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9119)]
            ID = 9119
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
