/*
 * Carries two required 32-bit numbers, type (field 1) and key (field 2). Unknown fields are kept
 * through the extension object, and DEF.ID is 160.
 */
using ProtoBuf;
using System;

namespace SoltaTo.PB.Proto
{
    [ProtoContract(Name="InvalidateCacheReq")]
    [Serializable]
    public class InvalidateCacheReq : IExtensible
    {
        private int _type;
        private int _key;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Both fields are always written in tag order. For type 1 and key 3 the bytes are 08 01 10
        /// 03, using key 0x10 for field 2.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name="key", DataFormat=DataFormat.TwosComplement)]
        public int key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoContract(Name="DEF")]
        public enum DEF
        {
            [ProtoEnum(Name="ID", Value=160)]
            ID = 160
        }
    }
}
