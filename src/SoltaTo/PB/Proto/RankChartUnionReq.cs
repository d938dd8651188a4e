/*
 * Protobuf request numbered 9090 with a single optional integer type; RankChartUnionResp, numbered
 * 9091, answers it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RankChartUnionReq")]
    public class RankChartUnionReq : IExtensible
    {
        private int _type;
        /// <summary>
        /// Zero is the default, so setting type to 0 produces an empty message, identical on the
        /// wire to leaving it unset.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9090)]
            ID = 9090
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
