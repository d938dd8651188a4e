/*
 * Describes one selectable language as an int ID and two required strings on tags 1 to 3, plus a
 * store for unknown fields.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LanguageTypePB")]
    public partial class LanguageTypePB : IExtensible
    {

        private int _ID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        /// <summary>
        /// Name and NationalFlag are stored as given; nothing here validates or resolves them.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _NationalFlag;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NationalFlag", DataFormat = ProtoBuf.DataFormat.Default)]
        public string NationalFlag
        {
            get { return _NationalFlag; }
            set { _NationalFlag = value; }
        }
        /// <summary>
        /// Keeps unknown tags for round-tripping.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
