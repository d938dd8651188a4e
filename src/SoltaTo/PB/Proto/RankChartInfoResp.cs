/*
 * Protobuf reply numbered 9087 with a single repeated field of embedded RankInfoPack messages.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RankChartInfoResp")]
    public class RankChartInfoResp : IExtensible
    {
        /// <summary>
        /// Readonly and never null; an empty list writes nothing for field 1, and decoding appends
        /// each received entry in wire order, so the sender's order is kept.
        /// </summary>
        private readonly List<RankInfoPack> _rank_info_lst = new List<RankInfoPack>();
        [ProtoMember(1, Name = @"rank_info_lst", DataFormat = DataFormat.Default)]
        public List<RankInfoPack> rank_info_lst
        {
            get { return _rank_info_lst; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9087)]
            ID = 9087
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
