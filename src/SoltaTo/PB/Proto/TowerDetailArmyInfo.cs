/*
 * A protobuf-net message for one tower army with nine tagged fields: five repeated lists, three
 * optional ints and an optional nested PetInfo. Unlike the request and reply types beside it, it
 * has no DEF constant. The lists are never null; lion_info may be.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"TowerDetailArmyInfo")]
    public class TowerDetailArmyInfo : IExtensible
    {
        /// <summary>
        /// Never null: initialised here and exposed without a setter, so decoded entries are
        /// appended into it.
        /// </summary>
        private readonly List<ActionPlayerLst> _action_player_lst = new List<ActionPlayerLst>();
        [ProtoMember(1, Name = @"action_player_lst", DataFormat = DataFormat.Default)]
        public List<ActionPlayerLst> action_player_lst
        {
            get { return _action_player_lst; }
        }

        /// <summary>
        /// equipment_attrs, hero_attrs and technology_attrs share the AttrKV type and are told
        /// apart on the wire only by tags 2, 3 and 8; renumbering one would move data between
        /// lists.
        /// </summary>
        private readonly List<AttrKV> _equipment_attrs = new List<AttrKV>();
        [ProtoMember(2, Name = @"equipment_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> equipment_attrs
        {
            get { return _equipment_attrs; }
        }

        private readonly List<AttrKV> _hero_attrs = new List<AttrKV>();
        [ProtoMember(3, Name = @"hero_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> hero_attrs
        {
            get { return _hero_attrs; }
        }

        private int _leaderId;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"leaderId", DataFormat = DataFormat.TwosComplement)]
        public int leaderId
        {
            get { return _leaderId; }
            set { _leaderId = value; }
        }

        /// <summary>
        /// Stays null when tag 5 is absent, so check it before reading PetInfo members; a null
        /// value is not encoded.
        /// </summary>
        private PetInfo _lion_info = null;
        [ProtoMember(5, IsRequired = false, Name = @"lion_info", DataFormat = DataFormat.Default)]
        public PetInfo lion_info
        {
            get { return _lion_info; }
            set { _lion_info = value; }
        }

        /// <summary>
        /// Set independently of the soldiers list; nothing here keeps it equal to soldiers.Count.
        /// </summary>
        private int _soldier_num;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"soldier_num", DataFormat = DataFormat.TwosComplement)]
        public int soldier_num
        {
            get { return _soldier_num; }
            set { _soldier_num = value; }
        }

        private readonly List<SoldierInfo> _soldiers = new List<SoldierInfo>();
        [ProtoMember(7, Name = @"soldiers", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> soldiers
        {
            get { return _soldiers; }
        }

        private readonly List<AttrKV> _technology_attrs = new List<AttrKV>();
        [ProtoMember(8, Name = @"technology_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> technology_attrs
        {
            get { return _technology_attrs; }
        }

        /// <summary>
        /// TwosComplement means a plain varint: values 0 to 127 take one byte, while a negative
        /// such as -1 takes ten.
        /// </summary>
        private int _towerLv;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"towerLv", DataFormat = DataFormat.TwosComplement)]
        public int towerLv
        {
            get { return _towerLv; }
            set { _towerLv = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
