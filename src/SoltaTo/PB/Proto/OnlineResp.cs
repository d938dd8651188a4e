/*
 * Has no fields, so it serializes empty unless unknown fields were captured. DEF.ID is 0x79 (121).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="OnlineResp")]
    [Serializable]
    public class OnlineResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x79)]
            ID = 0x79
        }
    }
}
