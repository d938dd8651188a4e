/*
 * Protobuf-net response message numbered 9111, one above the 9110 request, pairing an int id at
 * tag 1 with a nested Reward at tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RecvTaskRewardResp")]
    public class RecvTaskRewardResp : IExtensible
    {
        private int _id;
        /// <summary>
        /// TwosComplement writes id as a plain varint, so a negative id costs ten bytes on the
        /// wire.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts null and has no default; a null Reward is not written and an absent tag 2 stays
        /// null, so readers must check it before touching rewards.items.
        /// </summary>
        private Reward _rewards = null;
        [ProtoMember(2, IsRequired = false, Name = @"rewards", DataFormat = DataFormat.Default)]
        public Reward rewards
        {
            get { return _rewards; }
            set { _rewards = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9111)]
            ID = 9111
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
