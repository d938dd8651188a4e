/*
 * A protobuf-net reply carrying a repeated reports field of FightingReport at tag 1 with the DEF
 * ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionMemberFightingListResp")]
    public class UnionMemberFightingListResp : IExtensible
    {
        /// <summary>
        /// The same FightingReport type as the single report in UnionFightingPush, but here as a
        /// never-null list that decoding appends to.
        /// </summary>
        private readonly List<FightingReport> _reports = new List<FightingReport>();
        [ProtoMember(1, Name = @"reports", DataFormat = DataFormat.Default)]
        public List<FightingReport> reports
        {
            get { return _reports; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9149)]
            ID = 9149
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
