/*
 * A protobuf-net reply listing UnionDonateRank rows under repeated tag 1, with the DEF ID
 * constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionDonateRankResp")]
    public class UnionDonateRankResp : IExtensible
    {
        /// <summary>
        /// Rows keep the order in which they are added or decoded; this type does no sorting, and
        /// the list is never null.
        /// </summary>
        private readonly List<UnionDonateRank> _items = new List<UnionDonateRank>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<UnionDonateRank> items
        {
            get { return _items; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9143)]
            ID = 9143
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
