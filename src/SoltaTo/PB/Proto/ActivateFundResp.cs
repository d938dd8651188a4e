using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Has no fields of its own, so an encoded instance is empty unless unknown fields were kept.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivateFundResp")]
    public class ActivateFundResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9001)]
            ID = 9001
        }

        /// <summary>
        /// Unknown fields read from the wire are held here and written back when this message is
        /// serialized.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
