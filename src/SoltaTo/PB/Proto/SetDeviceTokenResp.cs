/*
 * Has no fields; an instance serializes to no bytes unless unknown fields were stored. DEF.ID is
 * 0xa3 (163).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="SetDeviceTokenResp")]
    [Serializable]
    public class SetDeviceTokenResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0xa3)]
            ID = 0xa3
        }
    }
}
