/*
 * Carries one gift-grade row as a protobuf-net message: six fields on tags 1 to 6, four ints and
 * two strings, plus a store for unrecognised fields. Every declared field is marked required, so
 * the serializer writes it even when it holds zero. The accessors only store and return values and
 * check nothing.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"GiftGradePB")]
    public partial class GiftGradePB : IExtensible
    {

        private int _ID;
        /// <summary>
        /// Tag 1 is what identifies ID on the wire, so renumbering any tag here makes existing
        /// encoded data land in the wrong member. TwosComplement writes the int as a plain varint,
        /// which takes ten bytes when the value is negative.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        /// <summary>
        /// Default format for a string means a length-prefixed UTF-8 field.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Note;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Note", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        private int _Pic;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Pic", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Pic
        {
            get { return _Pic; }
            set { _Pic = value; }
        }

        private int _Title;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Title", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private int _Importance;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Importance", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Importance
        {
            get { return _Importance; }
            set { _Importance = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so data from a wider schema is kept
        /// across a read and a later write instead of being dropped.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false this returns null until an unknown field has been seen; with
        /// true it allocates the store through the ref parameter on first use.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
