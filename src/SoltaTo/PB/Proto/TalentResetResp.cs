/*
 * Protobuf-net response numbered 9131, one above TalentResetReq, again carrying only an int
 * group_id at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TalentResetResp")]
    public class TalentResetResp : IExtensible
    {
        private int _group_id;
        /// <summary>
        /// A group_id of 0 is never written because it matches DefaultValue(0), and a reply missing
        /// tag 1 reads back with group_id 0.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"group_id", DataFormat = DataFormat.TwosComplement)]
        public int group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9131)]
            ID = 9131
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
