/*
 * Holds one required string, name, as protobuf field 1 for protobuf-net. Unknown fields read from
 * the wire are kept in the extension object so they are written back out. DEF.ID is 0xa4 (164).
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="CheckRoleNameReq")]
    [Serializable]
    public class CheckRoleNameReq : IExtensible
    {
        private string _name;
        private IExtension extensionObject;

        /// <summary>
        /// Because the field is required, name is written even when empty. For "ab" the bytes are
        /// 0A 02 61 62: the key is (1&lt;&lt;3)|2 for a length-delimited field 1, followed by the
        /// length and the characters.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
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
            [ProtoEnum(Name="ID", Value=0xa4)]
            ID = 0xa4
        }
    }
}
