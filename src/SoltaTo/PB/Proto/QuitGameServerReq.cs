/*
 * Has no fields; an instance serializes to no bytes unless it captured unknown fields on read.
 * DEF.ID is 110.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="QuitGameServerReq")]
    [Serializable]
    public class QuitGameServerReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=110)]
            ID = 110
        }
    }
}
