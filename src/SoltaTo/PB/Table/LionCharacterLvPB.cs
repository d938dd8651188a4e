/*
 * Describes one level band: an ID, a Type code, MinLv and MaxLv bounds, an ExtraAdd int and an
 * AddAttributeField Power, all required on tags 1 to 6. The class stores the bounds but does not
 * check that MinLv is not above MaxLv, and it does not test whether a level falls inside them.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LionCharacterLvPB")]
    public partial class LionCharacterLvPB : IExtensible
    {

        private int _ID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _Type;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _MinLv;
        /// <summary>
        /// MinLv and MaxLv are plain ints; whether a band includes its ends is not decided here.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"MinLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int MinLv
        {
            get { return _MinLv; }
            set { _MinLv = value; }
        }

        private int _MaxLv;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MaxLv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int MaxLv
        {
            get { return _MaxLv; }
            set { _MaxLv = value; }
        }

        private int _ExtraAdd;
        /// <summary>
        /// ExtraAdd is an int carried beside Power, and nothing in this class combines the two.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ExtraAdd", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ExtraAdd
        {
            get { return _ExtraAdd; }
            set { _ExtraAdd = value; }
        }

        private AddAttributeField _Power;
        /// <summary>
        /// Nested message under tag 6, written length-delimited; AddAttributeField's own contract
        /// defines what it holds.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Power", DataFormat = ProtoBuf.DataFormat.Default)]
        public AddAttributeField Power
        {
            get { return _Power; }
            set { _Power = value; }
        }
        /// <summary>
        /// Keeps unknown tags so a read followed by a write preserves them.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
