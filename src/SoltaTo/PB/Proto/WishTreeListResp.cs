/*
 * Response with two repeated WishTreeItemNum lists and three int counters, tags 1 to 5, under
 * DEF.ID 9169. The lists are read-only and created up front, so they are never null; the counters
 * read back as 0 when absent.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"WishTreeListResp")]
    public class WishTreeListResp : IExtensible
    {
        /// <summary>
        /// Repeated field: each entry is written as its own length-delimited record under key 0x0A,
        /// and deserializing adds each one to this list in wire order.
        /// </summary>
        private readonly List<WishTreeItemNum> _itemClickInfo = new List<WishTreeItemNum>();
        [ProtoMember(1, Name = @"itemClickInfo", DataFormat = DataFormat.Default)]
        public List<WishTreeItemNum> itemClickInfo
        {
            get { return _itemClickInfo; }
        }

        private int _remain_free_num;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"remain_free_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_free_num
        {
            get { return _remain_free_num; }
            set { _remain_free_num = value; }
        }

        private int _remain_prop_num;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"remain_prop_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_prop_num
        {
            get { return _remain_prop_num; }
            set { _remain_prop_num = value; }
        }

        /// <summary>
        /// Set on its own; nothing here checks it against remain_free_num and remain_prop_num.
        /// </summary>
        private int _remain_total_num;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"remain_total_num", DataFormat = DataFormat.TwosComplement)]
        public int remain_total_num
        {
            get { return _remain_total_num; }
            set { _remain_total_num = value; }
        }

        /// <summary>
        /// Same handling as itemClickInfo, under key (5 &lt;&lt; 3) | 2 = 0x2A; an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<WishTreeItemNum> _useGoldInfo = new List<WishTreeItemNum>();
        [ProtoMember(5, Name = @"useGoldInfo", DataFormat = DataFormat.Default)]
        public List<WishTreeItemNum> useGoldInfo
        {
            get { return _useGoldInfo; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9169)]
            ID = 9169
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
