/*
 * Field-less protobuf request numbered 9086 with no filter or paging; its paired reply
 * RankChartInfoResp at 9087 returns a list of RankInfoPack entries.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RankChartInfoReq")]
    public class RankChartInfoReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9086)]
            ID = 9086
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
