/*
 * Has no fields; an instance serializes to no bytes unless unknown fields were stored on read.
 * DEF.ID is 0x97 (151).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="NotificationResp")]
    [Serializable]
    public class NotificationResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x97)]
            ID = 0x97
        }
    }
}
