/*
 * Sends a single required career number as field 1. Unknown fields are kept through the extension
 * object. DEF.ID is 0x68 (104), and GetRoleNameResp uses the next value, 0x69.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="GetRoleNameReq")]
    [Serializable]
    public class GetRoleNameReq : IExtensible
    {
        private int _career;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="career", DataFormat=DataFormat.TwosComplement)]
        public int career
        {
            get
            {
                return this._career;
            }
            set
            {
                this._career = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x68)]
            ID = 0x68
        }
    }
}
