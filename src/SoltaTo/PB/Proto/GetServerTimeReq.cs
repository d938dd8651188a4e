/*
 * Has no fields; an instance serializes to no bytes unless it captured unknown fields on read.
 * DEF.ID is 0x6a (106).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="GetServerTimeReq")]
    [Serializable]
    public class GetServerTimeReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x6a)]
            ID = 0x6a
        }
    }
}
