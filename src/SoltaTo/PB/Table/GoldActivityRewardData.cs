/*
 * Wraps the gold activity reward table as one protobuf message whose field 1 repeats once per
 * GoldActivityRewardPB row, preserving encoded order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"GoldActivityRewardData")]
    public partial class GoldActivityRewardData : IExtensible
    {

        /// <summary>
        /// Never null and has no setter; decoding adds rows to this existing list, and an empty
        /// table encodes as no tag-1 entries at all.
        /// </summary>
        private readonly List<GoldActivityRewardPB> _goldActivityRewardPB = new List<GoldActivityRewardPB>();
        [ProtoBuf.ProtoMember(1, Name=@"goldActivityRewardPB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<GoldActivityRewardPB> goldActivityRewardPB
        {
            get { return _goldActivityRewardPB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
