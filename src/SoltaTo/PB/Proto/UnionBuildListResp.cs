/*
 * A protobuf-net reply carrying a repeated plans field of UnionBuildPlan under tag 1 and the DEF
 * ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionBuildListResp")]
    public class UnionBuildListResp : IExtensible
    {
        /// <summary>
        /// Each element is encoded as its own length-prefixed tag-1 entry; an empty list produces
        /// no bytes, and the receiver sees an empty list, not null.
        /// </summary>
        private readonly List<UnionBuildPlan> _plans = new List<UnionBuildPlan>();
        [ProtoMember(1, Name = @"plans", DataFormat = DataFormat.Default)]
        public List<UnionBuildPlan> plans
        {
            get { return _plans; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9139)]
            ID = 9139
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
