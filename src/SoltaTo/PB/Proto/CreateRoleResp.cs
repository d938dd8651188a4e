/*
 * Has no fields, so it serializes empty apart from any unknown fields captured on read. DEF.ID is
 * 0x67 (103), one above CreateRoleReq's 0x66.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="CreateRoleResp")]
    [Serializable]
    public class CreateRoleResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x67)]
            ID = 0x67
        }
    }
}
