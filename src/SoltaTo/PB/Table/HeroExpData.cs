/*
 * Wraps the hero experience table as one protobuf message whose field 1 repeats once per HeroExpPB
 * row, in encoded order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"HeroExpData")]
    public partial class HeroExpData : IExtensible
    {

        /// <summary>
        /// Never null and has no setter; decoding appends each row to this instance.
        /// </summary>
        private readonly List<HeroExpPB> _heroExpPB = new List<HeroExpPB>();
        [ProtoBuf.ProtoMember(1, Name=@"heroExpPB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<HeroExpPB> heroExpPB
        {
            get { return _heroExpPB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
