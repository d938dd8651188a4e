/*
 * Holds one localisation row: a string Key on tag 1, an int ID on tag 2, and one string column per
 * language on tags 3 to 6. Every field is required. Choosing a language means reading the matching
 * property, since this class has no lookup by language of its own.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LanguagePB")]
    public partial class LanguagePB : IExtensible
    {

        private string _Key;
        /// <summary>
        /// Unlike most rows in this namespace, the string Key takes tag 1 and the int ID takes tag
        /// 2; swapping them would misread existing data.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private int _ID;
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _SimplifiedChinese;
        /// <summary>
        /// Each language column is an independent required string. Adding a language means a new
        /// property with a new, unused tag, because existing tags must keep their meaning.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SimplifiedChinese", DataFormat = ProtoBuf.DataFormat.Default)]
        public string SimplifiedChinese
        {
            get { return _SimplifiedChinese; }
            set { _SimplifiedChinese = value; }
        }

        private string _English;
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"English", DataFormat = ProtoBuf.DataFormat.Default)]
        public string English
        {
            get { return _English; }
            set { _English = value; }
        }

        private string _Turkish;
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Turkish", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Turkish
        {
            get { return _Turkish; }
            set { _Turkish = value; }
        }

        private string _TraditionalChinese;
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"TraditionalChinese", DataFormat = ProtoBuf.DataFormat.Default)]
        public string TraditionalChinese
        {
            get { return _TraditionalChinese; }
            set { _TraditionalChinese = value; }
        }
        /// <summary>
        /// Unknown tags, such as a language column this class does not declare, are kept here
        /// rather than dropped.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
