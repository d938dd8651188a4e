/*
 * Wraps the item table as one protobuf message whose field 1 repeats once per ItemPB row, in
 * encoded order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SoltaTo.PB.Table
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"ItemData")]
    public partial class ItemData : IExtensible
    {

        /// <summary>
        /// Initialized here and exposed without a setter, so it is never null and decoding fills
        /// this list.
        /// </summary>
        private readonly List<ItemPB> _itemPB = new List<ItemPB>();
        [ProtoBuf.ProtoMember(1, Name=@"itemPB", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<ItemPB> itemPB
        {
            get { return _itemPB; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    }
    
}
