/*
 * Response with no data fields, identified only by DEF.ID 9157; its serialized body is empty
 * unless unknown fields were captured in the extension object and are written back.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UseItemOfSpeedUpResearchResp")]
    public class UseItemOfSpeedUpResearchResp : IExtensible
    {
        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9157)]
            ID = 9157
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
