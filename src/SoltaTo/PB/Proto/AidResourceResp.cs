using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    /// <summary>
    /// Empty body; only DEF.ID 9003 tells it apart, pairing with AidResourceReq's 9002.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AidResourceResp")]
    public class AidResourceResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9003)]
            ID = 9003
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
