/*
 * Protobuf-net message numbered 9606, in the 96xx range shared by the Push types here rather than
 * the 91xx range of the request and response pairs, carrying build_id at tag 1 and user_id at tag
 * 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RemoveMemberHelpPush")]
    public class RemoveMemberHelpPush : IExtensible
    {
        private int _build_id;
        /// <summary>
        /// Each int uses DefaultValue(0), so a zero build_id or user_id is skipped on write and
        /// cannot be told apart from a missing one on read.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        private int _user_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public int user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9606)]
            ID = 9606
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
