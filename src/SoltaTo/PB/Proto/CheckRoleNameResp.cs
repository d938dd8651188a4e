/*
 * Declares no fields, so an instance serializes to no bytes unless unknown fields were captured on
 * read. DEF.ID is 0xa5 (165), one above CheckRoleNameReq's 0xa4.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="CheckRoleNameResp")]
    [Serializable]
    public class CheckRoleNameResp : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0xa5)]
            ID = 0xa5
        }
    }
}
