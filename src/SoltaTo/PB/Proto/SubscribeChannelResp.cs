/*
 * Has no fields and serializes empty apart from captured unknown fields. DEF.ID is 0x8d (141), one
 * above SubscribeChannelReq's 140.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="SubscribeChannelResp")]
    [Serializable]
    public class SubscribeChannelResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x8d)]
            ID = 0x8d
        }
    }
}
