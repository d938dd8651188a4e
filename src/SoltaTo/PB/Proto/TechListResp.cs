/*
 * A protobuf-net reply whose single payload is the repeated teches field of TechInfo at tag 1,
 * with DEF holding the ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TechListResp")]
    public class TechListResp : IExtensible
    {
        /// <summary>
        /// Only a getter is exposed, so callers fill it with Add rather than replacing it, and
        /// decoding writes into this same list.
        /// </summary>
        private readonly List<TechInfo> _teches = new List<TechInfo>();
        [ProtoMember(1, Name = @"teches", DataFormat = DataFormat.Default)]
        public List<TechInfo> teches
        {
            get { return _teches; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9137)]
            ID = 9137
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
