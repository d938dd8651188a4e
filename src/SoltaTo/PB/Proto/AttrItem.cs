/*
 * Pairs a string name (field 1) with an int value (field 2) in a protobuf-net message. Both
 * default to their empty values, which are omitted when serialising, so a fresh AttrItem encodes
 * to no bytes apart from any kept unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"AttrItem")]
    public class AttrItem : IExtensible
    {
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value takes ten bytes on the wire.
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
