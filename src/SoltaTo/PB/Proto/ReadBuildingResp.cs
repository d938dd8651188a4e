/*
 * Protobuf reply numbered 9095 with six optional fields: integers cfg_id, finish_time and id, two
 * embedded Proportion messages durable and soldier, and a state from the nested MBSTATE enum. Tags
 * 1 to 6 follow the alphabetical order of the names, and existing tags must keep their numbers for
 * old and new encoders to agree.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ReadBuildingResp")]
    public class ReadBuildingResp : IExtensible
    {
        private int _cfg_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }

        /// <summary>
        /// Null until set; a null Proportion is not written, and a missing field 2 leaves it null
        /// after decoding, as soldier does with field 5.
        /// </summary>
        private Proportion _durable = null;
        [ProtoMember(2, IsRequired = false, Name = @"durable", DataFormat = DataFormat.Default)]
        public Proportion durable
        {
            get { return _durable; }
            set { _durable = value; }
        }

        private int _finish_time;
        /// <summary>
        /// Sent as a plain varint; 0 is the default and is skipped, so an unset time and a zero
        /// time look the same to the reader.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"finish_time", DataFormat = DataFormat.TwosComplement)]
        public int finish_time
        {
            get { return _finish_time; }
            set { _finish_time = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Proportion _soldier = null;
        [ProtoMember(5, IsRequired = false, Name = @"soldier", DataFormat = DataFormat.Default)]
        public Proportion soldier
        {
            get { return _soldier; }
            set { _soldier = value; }
        }

        /// <summary>
        /// Starts at BUILDING rather than 0, since MBSTATE has no zero member; the DefaultValue
        /// matches, so BUILDING is never written and an absent field 6 reads back as BUILDING.
        /// </summary>
        private ReadBuildingResp.MBSTATE _state = ReadBuildingResp.MBSTATE.BUILDING;
        [DefaultValue(ReadBuildingResp.MBSTATE.BUILDING)]
        [ProtoMember(6, IsRequired = false, Name = @"state", DataFormat = DataFormat.Default)]
        public ReadBuildingResp.MBSTATE state
        {
            get { return _state; }
            set { _state = value; }
        }

        [ProtoContract(Name = @"MBSTATE")]
        public enum MBSTATE
        {
            [ProtoEnum(Name = @"BUILDING", Value = 1)]
            BUILDING = 1,
            [ProtoEnum(Name = @"COMPLETE", Value = 2)]
            COMPLETE = 2,
            [ProtoEnum(Name = @"DAMAGED", Value = 3)]
            DAMAGED = 3,
            [ProtoEnum(Name = @"INCOMPLETE", Value = 4)]
            INCOMPLETE = 4,
            [ProtoEnum(Name = @"REPAIR", Value = 5)]
            REPAIR = 5,
            [ProtoEnum(Name = @"STATE_DISMANTLE", Value = 6)]
            STATE_DISMANTLE = 6,
            [ProtoEnum(Name = @"STATE_GARRISON", Value = 7)]
            STATE_GARRISON = 7,
            [ProtoEnum(Name = @"STATE_PRODUCE", Value = 8)]
            STATE_PRODUCE = 8
        }

        [ProtoContract(Name = @"DEF")]
        public enum DEF
        {
            [ProtoEnum(Name = @"ID", Value = 9095)]
            ID = 9095
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
