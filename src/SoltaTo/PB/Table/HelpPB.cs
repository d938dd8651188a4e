/*
 * Holds one help row, an int ID plus two strings on tags 2 and 3, all required. The strings are
 * stored as given, and nothing in this class resolves NoteKey or InterfaceName against anything.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HelpPB")]
    public partial class HelpPB : IExtensible
    {

        private int _ID;
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _InterfaceName;
        /// <summary>
        /// Tag 2 carries the string as length-prefixed UTF-8.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"InterfaceName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string InterfaceName
        {
            get { return _InterfaceName; }
            set { _InterfaceName = value; }
        }

        private string _NoteKey;
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NoteKey", DataFormat = ProtoBuf.DataFormat.Default)]
        public string NoteKey
        {
            get { return _NoteKey; }
            set { _NoteKey = value; }
        }
        /// <summary>
        /// Keeps fields with undeclared tags across a read and a write.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
