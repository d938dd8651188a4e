/*
 * Has no fields and serializes empty apart from captured unknown fields. DEF.ID is 0x6f (111), one
 * above QuitGameServerReq's 110.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="QuitGameServerResp")]
    [Serializable]
    public class QuitGameServerResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x6f)]
            ID = 0x6f
        }
    }
}
