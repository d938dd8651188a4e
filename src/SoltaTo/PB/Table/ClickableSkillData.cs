/*
 * Wraps the clickable skill table as one repeated sub-message field at tag 1 holding
 * ClickableSkillPB rows in stored order. Because the list is readonly with no setter, reading
 * appends to it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClickableSkillData")]
    public  class ClickableSkillData : global::ProtoBuf.IExtensible
    {
        private readonly List<ClickableSkillPB> _clickableSkillPB = new List<ClickableSkillPB>();
        [global::ProtoBuf.ProtoMember(1, Name = @"clickableSkillPB", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ClickableSkillPB> clickableSkillPB
        {
            get { return _clickableSkillPB; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
