/*
 * Message holding one UnionTechInfo as field 1; protobuf-net reads and writes it by the
 * ProtoMember tags, and DEF.ID gives the class its own number, 9153.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionTechLevelUpResp")]
    public class UnionTechLevelUpResp : IExtensible
    {
        /// <summary>
        /// Null until field 1 is read; a null value is left out when writing.
        /// </summary>
        private UnionTechInfo _info = null;
        [ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public UnionTechInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9153)]
            ID = 9153
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
