/*
 * A protobuf-net reply with an int page at tag 1 and a repeated list of UnionEnterInfo at tag 2,
 * plus the DEF ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionListResp")]
    public class UnionListResp : IExtensible
    {
        /// <summary>
        /// Unlike UnionListReq, page here is tag 1, not tag 2, so tag numbers cannot be assumed to
        /// match across the pair.
        /// </summary>
        private int _page;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public int page
        {
            get { return _page; }
            set { _page = value; }
        }

        /// <summary>
        /// Never null; decoded unions are appended to this instance.
        /// </summary>
        private readonly List<UnionEnterInfo> _unions = new List<UnionEnterInfo>();
        [ProtoMember(2, Name = @"unions", DataFormat = DataFormat.Default)]
        public List<UnionEnterInfo> unions
        {
            get { return _unions; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9147)]
            ID = 9147
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
