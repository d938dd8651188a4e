/*
 * Protobuf-net response numbered 9117 with the same shape as RepatriateDefenseReq: one int
 * player_id at tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RepatriateDefenseResp")]
    public class RepatriateDefenseResp : IExtensible
    {
        private int _player_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9117)]
            ID = 9117
        }

        /// <summary>
        /// Created lazily by GetExtensionObject when createIfMissing is true; it keeps wire fields
        /// the class doesn't declare so they are written back out on reserialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
