/*
 * Describes one fight between an attacking and a defending side as a protobuf-net message with
 * eleven numbered fields. The nested messages MapEntity, BitPlayer and Progress start as null and
 * stay null after reading unless the sender included them, while the two TroopInfo lists always
 * exist and only grow. It declares no DEF.ID constant of its own.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"FightingReport")]
    public class FightingReport : IExtensible
    {
        private int _action_type;
        /// <summary>
        /// action_type is a bare int with no enum behind it here; 0 is the default and is not
        /// written.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"action_type", DataFormat = DataFormat.TwosComplement)]
        public int action_type
        {
            get { return _action_type; }
            set { _action_type = value; }
        }

        /// <summary>
        /// Starts null and stays null when the field is absent, so check atk_entity for null before
        /// reading its members.
        /// </summary>
        private MapEntity _atk_entity = null;
        [ProtoMember(2, IsRequired = false, Name = @"atk_entity", DataFormat = DataFormat.Default)]
        public MapEntity atk_entity
        {
            get { return _atk_entity; }
            set { _atk_entity = value; }
        }

        /// <summary>
        /// Each TroopInfo is written as its own length-delimited field-3 entry; decoding into an
        /// object that already holds entries adds to them rather than replacing them.
        /// </summary>
        private readonly List<TroopInfo> _atk_info = new List<TroopInfo>();
        [ProtoMember(3, Name = @"atk_info", DataFormat = DataFormat.Default)]
        public List<TroopInfo> atk_info
        {
            get { return _atk_info; }
        }

        /// <summary>
        /// Same null-when-absent rule as atk_entity applies to the defending side.
        /// </summary>
        private MapEntity _def_entity = null;
        [ProtoMember(4, IsRequired = false, Name = @"def_entity", DataFormat = DataFormat.Default)]
        public MapEntity def_entity
        {
            get { return _def_entity; }
            set { _def_entity = value; }
        }

        private readonly List<TroopInfo> _def_info = new List<TroopInfo>();
        [ProtoMember(5, Name = @"def_info", DataFormat = DataFormat.Default)]
        public List<TroopInfo> def_info
        {
            get { return _def_info; }
        }

        /// <summary>
        /// dest_owner is likewise null unless the sender wrote field 6.
        /// </summary>
        private BitPlayer _dest_owner = null;
        [ProtoMember(6, IsRequired = false, Name = @"dest_owner", DataFormat = DataFormat.Default)]
        public BitPlayer dest_owner
        {
            get { return _dest_owner; }
            set { _dest_owner = value; }
        }

        /// <summary>
        /// Field numbers here follow the alphabetical order of the names; a new field needs a fresh
        /// unused number, because renumbering would make data encoded under the old numbers decode
        /// into the wrong properties.
        /// </summary>
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _max_atk_player_num;
        /// <summary>
        /// Both max_ counts are omitted at 0, so 0 and not sent read the same on the receiving
        /// side.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"max_atk_player_num", DataFormat = DataFormat.TwosComplement)]
        public int max_atk_player_num
        {
            get { return _max_atk_player_num; }
            set { _max_atk_player_num = value; }
        }

        private int _max_atk_soldier_num;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"max_atk_soldier_num", DataFormat = DataFormat.TwosComplement)]
        public int max_atk_soldier_num
        {
            get { return _max_atk_soldier_num; }
            set { _max_atk_soldier_num = value; }
        }

        /// <summary>
        /// progress is null when field 10 is absent.
        /// </summary>
        private Progress _progress = null;
        [ProtoMember(10, IsRequired = false, Name = @"progress", DataFormat = DataFormat.Default)]
        public Progress progress
        {
            get { return _progress; }
            set { _progress = value; }
        }

        private int _step;
        [DefaultValue(0)]
        [ProtoMember(11, IsRequired = false, Name = @"step", DataFormat = DataFormat.TwosComplement)]
        public int step
        {
            get { return _step; }
            set { _step = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
