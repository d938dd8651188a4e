/*
 * Wraps the lion character level table as one protobuf message whose field 1, named pbs, repeats
 * once per LionCharacterLvPB row.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"LionCharacterLvData")]
    public partial class LionCharacterLvData : IExtensible
    {

        /// <summary>
        /// Unlike its sibling containers, the member and wire name here is pbs. Only tag 1 reaches
        /// the binary encoding, so the name matters to anything that looks up the field by name.
        /// </summary>
        private readonly List<LionCharacterLvPB> _pbs = new List<LionCharacterLvPB>();
        [ProtoBuf.ProtoMember(1, Name=@"pbs", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<LionCharacterLvPB> pbs
        {
            get { return _pbs; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
