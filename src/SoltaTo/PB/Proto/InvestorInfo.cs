/*
 * Describes one investor entry: the base_items and result_items lists of ItemsField, an owner
 * given as a BitPlayer, and a total_num. It declares no DEF.ID constant and appears as the element
 * type of InvestorListResp.investors.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"InvestorInfo")]
    public class InvestorInfo : IExtensible
    {
        private readonly List<ItemsField> _base_items = new List<ItemsField>();
        [ProtoMember(1, Name = @"base_items", DataFormat = DataFormat.Default)]
        public List<ItemsField> base_items
        {
            get { return _base_items; }
        }

        /// <summary>
        /// Null by default and left null when field 2 is absent, so check owner for null before
        /// use.
        /// </summary>
        private BitPlayer _owner = null;
        [ProtoMember(2, IsRequired = false, Name = @"owner", DataFormat = DataFormat.Default)]
        public BitPlayer owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// Kept separate from base_items under tag 3; both lists are readonly, never null, and grow
        /// on decoding.
        /// </summary>
        private readonly List<ItemsField> _result_items = new List<ItemsField>();
        [ProtoMember(3, Name = @"result_items", DataFormat = DataFormat.Default)]
        public List<ItemsField> result_items
        {
            get { return _result_items; }
        }

        /// <summary>
        /// A long rather than an int, so totals beyond the int range fit; it is still
        /// varint-encoded and omitted at 0.
        /// </summary>
        private long _total_num;
        [DefaultValue(0L)]
        [ProtoMember(4, IsRequired = false, Name = @"total_num", DataFormat = DataFormat.TwosComplement)]
        public long total_num
        {
            get { return _total_num; }
            set { _total_num = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
