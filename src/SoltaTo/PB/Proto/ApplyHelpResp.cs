using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// No fields; an encoded instance is empty apart from any kept unknown fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ApplyHelpResp")]
    public class ApplyHelpResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9007)]
            ID = 9007
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
