/*
 * Associates an int id (field 1) with a string str (field 2) in a protobuf-net message. They start
 * at 0 and the empty string, and a field holding its default is left off the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"AttrKVString")]
    public class AttrKVString : IExtensible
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
        /// Starting at the empty string keeps str non-null on a fresh or decoded instance when
        /// field 2 is absent.
        /// </summary>
        private string _str = "";
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"str", DataFormat = DataFormat.Default)]
        public string str
        {
            get { return _str; }
            set { _str = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
