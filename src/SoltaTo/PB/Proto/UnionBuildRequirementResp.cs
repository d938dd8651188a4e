/*
 * A protobuf-net reply whose only payload is the repeated requirements field of AttrItem at tag 1,
 * plus the DEF ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionBuildRequirementResp")]
    public class UnionBuildRequirementResp : IExtensible
    {
        /// <summary>
        /// A read-only reference: decoding and callers both add to this list, and it is never null,
        /// even when no requirements arrive.
        /// </summary>
        private readonly List<AttrItem> _requirements = new List<AttrItem>();
        [ProtoMember(1, Name = @"requirements", DataFormat = DataFormat.Default)]
        public List<AttrItem> requirements
        {
            get { return _requirements; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9141)]
            ID = 9141
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
