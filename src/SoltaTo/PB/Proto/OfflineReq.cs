/*
 * Carries a single required 32-bit userid as field 1. Unknown fields are kept through the
 * extension object. DEF.ID is 130, and OfflineResp uses 131.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="OfflineReq")]
    [Serializable]
    public class OfflineReq : IExtensible
    {
        private int _userid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="userid", DataFormat=DataFormat.TwosComplement)]
        public int userid
        {
            get
            {
                return this._userid;
            }
            set
            {
                this._userid = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=130)]
            ID = 130
        }
    }
}
