/*
 * Protobuf reply numbered 9091: a repeated list of UnionRankPack messages under field 1 and an
 * optional union_rank integer under field 2.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RankChartUnionResp")]
    public class RankChartUnionResp : IExtensible
    {
        /// <summary>
        /// Never null; with no setter, decoding fills this existing list, and an empty list puts no
        /// bytes for field 1 on the wire.
        /// </summary>
        private readonly List<UnionRankPack> _rank_lst = new List<UnionRankPack>();
        [ProtoMember(1, Name = @"rank_lst", DataFormat = DataFormat.Default)]
        public List<UnionRankPack> rank_lst
        {
            get { return _rank_lst; }
        }

        private int _union_rank;
        /// <summary>
        /// Values equal to the 0 default are skipped when writing; a negative rank would encode as
        /// a ten-byte varint under TwosComplement.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"union_rank", DataFormat = DataFormat.TwosComplement)]
        public int union_rank
        {
            get { return _union_rank; }
            set { _union_rank = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9091)]
            ID = 9091
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
