/*
 * Carries a required career number (field 1) and a required name string (field 2). Unknown fields
 * are kept through the extension object, and DEF.ID is 0x66 (102).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="CreateRoleReq")]
    [Serializable]
    public class CreateRoleReq : IExtensible
    {
        private int _career;
        private string _name;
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

        /// <summary>
        /// Both fields are required and written in tag order. With career 3 and name "ab", the
        /// message is 08 03 12 02 61 62: career is a varint under key 0x08, and name is
        /// length-prefixed under key 0x12.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=0x66)]
            ID = 0x66
        }
    }
}
