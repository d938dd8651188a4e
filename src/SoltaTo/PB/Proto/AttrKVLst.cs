/*
 * Associates an int id (field 1) with a list of ints (field 2) in a protobuf-net message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"AttrKVLst")]
    public class AttrKVLst : IExtensible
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
        /// Created once and has no setter, so it is never null, and decoding appends into it.
        /// Without IsPacked each element is written with its own tag, so three values give three
        /// field-2 entries.
        /// </summary>
        private readonly List<int> _valueLst = new List<int>();
        [ProtoMember(2, Name = @"valueLst", DataFormat = DataFormat.TwosComplement)]
        public List<int> valueLst
        {
            get { return _valueLst; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
