/*
 * Protobuf-net response numbered 9123 wrapping one nested TechInfo message at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ResearchTechResp")]
    public class ResearchTechResp : IExtensible
    {
        /// <summary>
        /// Null until set or read; a null tech_info is not serialized and a reply without tag 1
        /// leaves it null, so callers need a null check.
        /// </summary>
        private TechInfo _tech_info = null;
        [ProtoMember(1, IsRequired = false, Name = @"tech_info", DataFormat = DataFormat.Default)]
        public TechInfo tech_info
        {
            get { return _tech_info; }
            set { _tech_info = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9123)]
            ID = 9123
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
