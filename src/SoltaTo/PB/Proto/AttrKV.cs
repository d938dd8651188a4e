/*
 * Holds an int id and an int value as fields 1 and 2 of a protobuf-net message, a numeric-keyed
 * counterpart of the string-keyed AttrItem.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"AttrKV")]
    public class AttrKV : IExtensible
    {
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// TwosComplement encodes a plain varint: small non-negative values take one byte, while
        /// any negative value takes ten.
        /// </summary>
        private int _value;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
