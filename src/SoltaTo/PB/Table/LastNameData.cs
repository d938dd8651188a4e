/*
 * Wraps the last-name table as one protobuf message whose field 1 repeats once per LastNamePB row.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LastNameData")]
    public partial class LastNameData : IExtensible
    {

        /// <summary>
        /// Never null and has no setter; decoding appends each row, and an empty table reads back
        /// empty.
        /// </summary>
        private readonly List<LastNamePB> _lastNamePB = new List<LastNamePB>();
        [ProtoBuf.ProtoMember(1, Name=@"lastNamePB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<LastNamePB> lastNamePB
        {
            get { return _lastNamePB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
