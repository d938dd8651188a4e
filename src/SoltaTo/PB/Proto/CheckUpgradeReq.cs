/*
 * Carries a single required 32-bit version number as field 1. Unrecognized fields are kept through
 * the extension object, and DEF.ID is 170.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="CheckUpgradeReq")]
    [Serializable]
    public class CheckUpgradeReq : IExtensible
    {
        private int _version;
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so version 3 becomes 08 03. A negative
        /// value is sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="version", DataFormat=DataFormat.TwosComplement)]
        public int version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=170)]
            ID = 170
        }
    }
}
