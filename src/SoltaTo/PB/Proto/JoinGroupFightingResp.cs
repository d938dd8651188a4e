/*
 * JoinGroupFightingResp declares no fields, and its DEF.ID is 9059. Unknown fields it receives are
 * kept in the extension object and written back out when the message is serialized again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"JoinGroupFightingResp")]
    public class JoinGroupFightingResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9059)]
            ID = 9059
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
