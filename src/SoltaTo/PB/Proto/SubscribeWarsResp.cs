/*
 * Protobuf-net response numbered 9127, beside SubscribeWarsReq's 9126, with no declared fields;
 * unknown wire fields are kept in the extension object instead of being discarded.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"SubscribeWarsResp")]
    public class SubscribeWarsResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9127)]
            ID = 9127
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
