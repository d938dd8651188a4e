/*
 * Wraps the language type table as one protobuf message whose field 1 repeats once per
 * LanguageTypePB row, preserving encoded order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LanguageTypeData")]
    public partial class LanguageTypeData : IExtensible
    {

        /// <summary>
        /// Readonly and initialized here, so it is never null; decoding appends to this instance.
        /// </summary>
        private readonly List<LanguageTypePB> _languageTypePB = new List<LanguageTypePB>();
        [ProtoBuf.ProtoMember(1, Name=@"languageTypePB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<LanguageTypePB> languageTypePB
        {
            get { return _languageTypePB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
