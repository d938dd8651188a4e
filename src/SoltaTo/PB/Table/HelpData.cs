/*
 * Wraps the help table as one protobuf message whose field 1 repeats once per HelpPB row.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HelpData")]
    public partial class HelpData : IExtensible
    {

        /// <summary>
        /// Readonly and initialized here, so it is never null; decoded rows are appended to it.
        /// </summary>
        private readonly List<HelpPB> _helpPB = new List<HelpPB>();
        [ProtoBuf.ProtoMember(1, Name=@"helpPB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HelpPB> helpPB
        {
            get { return _helpPB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
