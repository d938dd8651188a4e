/*
 * Protobuf request numbered 9104 carrying an optional integer action_id, answered by the
 * field-less RecallGroupResp at 9105.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RecallGroupReq")]
    public class RecallGroupReq : IExtensible
    {
        private int _action_id;
        /// <summary>
        /// An action_id of 0 equals the default and is skipped, so the receiver reads 0 for both an
        /// explicit zero and an unset field.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"action_id", DataFormat = DataFormat.TwosComplement)]
        public int action_id
        {
            get { return _action_id; }
            set { _action_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9104)]
            ID = 9104
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
