/*
 * Has no fields and serializes empty apart from any captured unknown fields. DEF.ID is 0xa1 (161),
 * one above InvalidateCacheReq's 160.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="InvalidateCacheResp")]
    [Serializable]
    public class InvalidateCacheResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0xa1)]
            ID = 0xa1
        }
    }
}
