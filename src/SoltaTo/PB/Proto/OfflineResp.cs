/*
 * Has no fields and serializes empty apart from any captured unknown fields. DEF.ID is 0x83 (131).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="OfflineResp")]
    [Serializable]
    public class OfflineResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x83)]
            ID = 0x83
        }
    }
}
