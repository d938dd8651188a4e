/*
 * A protobuf-net message whose only payload is a repeated infos field of UnionTechInfo at tag 1,
 * plus the DEF ID constant.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechChangePush")]
    public class UnionTechChangePush : IExtensible
    {
        /// <summary>
        /// May carry several tech entries or none; an empty list sends no bytes and decodes as
        /// empty, never null.
        /// </summary>
        private readonly List<UnionTechInfo> _infos = new List<UnionTechInfo>();
        [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
        public List<UnionTechInfo> infos
        {
            get { return _infos; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9612)]
            ID = 9612
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
