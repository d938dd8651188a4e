/*
 * Protobuf-net request numbered 9118 with two ints, build_id at tag 1 and player_id at tag 2;
 * compared with RepatriateDefenseReq it adds build_id and moves player_id to tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"RepatriateGarrisonReq")]
    public class RepatriateGarrisonReq : IExtensible
    {
        private int _build_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"build_id", DataFormat = DataFormat.TwosComplement)]
        public int build_id
        {
            get { return _build_id; }
            set { _build_id = value; }
        }

        /// <summary>
        /// Tag numbers, not names, identify fields on the wire, so player_id here must stay at 2
        /// for the other side to read it correctly.
        /// </summary>
        private int _player_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9118)]
            ID = 9118
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
