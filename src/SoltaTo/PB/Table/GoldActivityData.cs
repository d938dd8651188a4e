/*
 * Wraps the gold activity table as one protobuf message whose field 1 repeats once per
 * GoldActivityPB row, keeping the rows in the order they were encoded.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"GoldActivityData")]
    public partial class GoldActivityData : IExtensible
    {

        /// <summary>
        /// Created at construction and exposed without a setter, so the list is never null and
        /// decoding appends rows to this same instance; a message with no rows leaves it empty.
        /// </summary>
        private readonly List<GoldActivityPB> _goldActivityPB = new List<GoldActivityPB>();
        [ProtoBuf.ProtoMember(1, Name=@"goldActivityPB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<GoldActivityPB> goldActivityPB
        {
            get { return _goldActivityPB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
