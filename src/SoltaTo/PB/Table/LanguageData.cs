/*
 * Wraps the localisation table as one protobuf message whose field 1 repeats once per LanguagePB
 * row, in encoded order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LanguageData")]
    public partial class LanguageData : IExtensible
    {

        /// <summary>
        /// Never null and has no setter; decoding appends rows to it, and an empty table yields an
        /// empty list.
        /// </summary>
        private readonly List<LanguagePB> _languagePB = new List<LanguagePB>();
        [ProtoBuf.ProtoMember(1, Name=@"languagePB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<LanguagePB> languagePB
        {
            get { return _languagePB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
