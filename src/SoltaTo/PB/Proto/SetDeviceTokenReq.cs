/*
 * Carries one required byte array, device_token, as field 1. Unknown fields are kept through the
 * extension object, and DEF.ID is 0xa2 (162).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="SetDeviceTokenReq")]
    [Serializable]
    public class SetDeviceTokenReq : IExtensible
    {
        private byte[] _device_token;
        private IExtension extensionObject;

        /// <summary>
        /// The bytes are written length-prefixed under key 0x0A. A three-byte token becomes 0A 03
        /// followed by its three bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="device_token", DataFormat=DataFormat.Default)]
        public byte[] device_token
        {
            get
            {
                return this._device_token;
            }
            set
            {
                this._device_token = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0xa2)]
            ID = 0xa2
        }
    }
}
