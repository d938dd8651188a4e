/*
 * Protobuf reply numbered 9089 that pairs a repeated list of LordRankPack entries in field 1 with
 * an optional self_rank integer in field 2.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RankChartLordResp")]
    public class RankChartLordResp : IExtensible
    {
        /// <summary>
        /// Get-only and created once, so it is never null; deserialization adds entries to this
        /// existing list.
        /// </summary>
        private readonly List<LordRankPack> _rank_lst = new List<LordRankPack>();
        [ProtoMember(1, Name = @"rank_lst", DataFormat = DataFormat.Default)]
        public List<LordRankPack> rank_lst
        {
            get { return _rank_lst; }
        }

        private int _self_rank;
        /// <summary>
        /// Default 0 means a self_rank of 0 is not sent, and a missing field also reads as 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"self_rank", DataFormat = DataFormat.TwosComplement)]
        public int self_rank
        {
            get { return _self_rank; }
            set { _self_rank = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9089)]
            ID = 9089
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
