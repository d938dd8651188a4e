/*
 * Field-less protobuf request numbered 9082; an instance serializes to zero bytes, so its type and
 * number are all it conveys, and QuitUnionResp at 9083 is likewise empty.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"QuitUnionReq")]
    public class QuitUnionReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9082)]
            ID = 9082
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
