/*
 * Request message that carries no parameters, only the DEF.ID constant 9032 and the extension
 * store, so sending it encodes an empty body.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"EnableActiveSkillLstReq")]
    public class EnableActiveSkillLstReq : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9032)]
            ID = 9032
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
