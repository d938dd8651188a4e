/*
 * Defines protobuf-net message contracts: classes whose ProtoMember tags, not the order of
 * properties in the source, fix how ProtoBuf writes and reads each field. Battle data nests:
 * FightMailReport holds two MailFighterInfo sides, and each side carries SoldierRecord totals plus
 * FightUnit entries that hold SoldierRecordRate rows. The other classes are standalone holders for
 * text-with-parameters reports, soldier lists, spy notices and results, monster fights and
 * resource gathering. No code here runs between serialization calls; every class implements
 * IExtensible so that fields with tags it does not map survive a read-then-write round trip.
 */
namespace SoltaTo.PB.Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Pairs one required string with two repeated fields. Both lists are created in their
    /// initializers and exposed without setters, so protobuf-net fills them on deserialization by
    /// adding to the existing instance rather than assigning a new one.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailParamsReport")]
    public class MailParamsReport : IExtensible
    {
        private string _content;
        /// <summary>
        /// Being readonly keeps one list instance for the object's whole life; callers change its
        /// contents through the getter, and Clear() is the only way to empty it.
        /// </summary>
        private readonly List<string> _params = new List<string>();
        private readonly List<ItemsField> _items = new List<ItemsField>();
        /// <summary>
        /// Holds any fields read from the wire whose tags this contract does not map; it stays null
        /// until the extension mechanism asks for it to be created.
        /// </summary>
        private IExtension extensionObject;
        
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds a default value. As
        /// tag 1 with a length-delimited value, its key byte is (1 &lt;&lt; 3) | 2 = 0x0A, followed
        /// by the UTF-8 byte length and the bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return this._content; }
            set { this._content = value; }
        }
        
        /// <summary>
        /// The @ prefix is needed only because params is a C# keyword. Each entry goes out as its
        /// own tag-2 record, and an empty list writes nothing, so an empty list and an absent field
        /// look the same on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"params", DataFormat = DataFormat.Default)]
        public List<string> @params
        {
            get { return this._params; }
        }
        
        [ProtoMember(3, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ItemsField> items
        {
            get { return this._items; }
        }
        
        /// <summary>
        /// Explicit interface implementation that protobuf-net calls to store or fetch unknown
        /// fields; the backing object is created only when createIfMissing is true. Every class in
        /// this namespace repeats this same one-line hook over its own extensionObject field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Holds only a repeated SoldierInfo list, so an instance with no soldiers and no retained
    /// extension data serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailPatientDead")]
    public class MailPatientDead : IExtensible
    {
        private readonly List<SoldierInfo> _soldiers = new List<SoldierInfo>();
        private IExtension extensionObject;
        
        [ProtoMember(1, Name = @"soldiers", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> soldiers
        {
            get { return this._soldiers; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Two required strings plus one optional int. Because icon_url is not required and carries
    /// DefaultValue(0), a value of 0 is skipped on write and reads back as 0, so a sent 0 can't be
    /// told apart from an absent field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailBeSpied")]
    public class MailBeSpied : IExtensible
    {
        private string _name;
        private string _gname;
        private int _icon_url = default(int);
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"gname", DataFormat = DataFormat.Default)]
        public string gname
        {
            get { return this._gname; }
            set { this._gname = value; }
        }
        
        /// <summary>
        /// TwosComplement writes the int as a plain varint after the key byte (3 &lt;&lt; 3) | 0 =
        /// 0x18; for example 300 becomes 0xAC 0x02, while any negative value is sign-extended to 64
        /// bits and takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"icon_url", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int icon_url
        {
            get { return this._icon_url; }
            set { this._icon_url = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Two required fields, name and pos, followed by three optional ints that are each left off
    /// the wire when they equal 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailSpyPlayerInfo")]
    public class MailSpyPlayerInfo : IExtensible
    {
        private string _name;
        private Position _pos;
        private int _wall_hp = default(int);
        private int _wall_hp_max = default(int);
        private int _icon = default(int);
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }
        
        /// <summary>
        /// wall_hp and wall_hp_max are independent optional ints; nothing here keeps wall_hp at or
        /// below wall_hp_max. An absent tag 4 reads back as 0, so a ratio such as 750 / 1000 = 75
        /// percent has no meaning when the maximum came through as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"wall_hp", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int wall_hp
        {
            get { return this._wall_hp; }
            set { this._wall_hp = value; }
        }
        
        [ProtoMember(4, IsRequired = false, Name = @"wall_hp_max", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int wall_hp_max
        {
            get { return this._wall_hp_max; }
            set { this._wall_hp_max = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Carries one required level, an optional nested player_info, five optional counts and nine
    /// repeated lists. The counts soldier_num, trap_num and reinforcement_num are stored apart from
    /// the soldiers, traps and reinforcements lists, and nothing here ties a count to its list's
    /// length, so a message may carry a count of 40 with an empty list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailSpyInfo")]
    public class MailSpyInfo : IExtensible
    {
        private int _lv;
        /// <summary>
        /// Starts null, and DefaultValue(null) lets protobuf-net leave tag 2 out while it stays
        /// null; a message read without tag 2 leaves player_info null.
        /// </summary>
        private MailSpyPlayerInfo _player_info = null;
        private int _player_lv = default(int);
        private int _pet_lv = default(int);
        private int _soldier_num = default(int);
        private int _trap_num = default(int);
        private int _reinforcement_num = default(int);
        private readonly List<ItemsField> _base_res = new List<ItemsField>();
        private readonly List<ItemsField> _field_res = new List<ItemsField>();
        private readonly List<SoldierInfo> _soldiers = new List<SoldierInfo>();
        private readonly List<SoldierInfo> _traps = new List<SoldierInfo>();
        private readonly List<SoldierInfo> _reinforcements = new List<SoldierInfo>();
        private readonly List<AttrKV> _hero_attrs = new List<AttrKV>();
        private readonly List<AttrKV> _technology_attrs = new List<AttrKV>();
        private readonly List<AttrKV> _equipment_attrs = new List<AttrKV>();
        private readonly List<AttrKV> _beast_attrs = new List<AttrKV>();
        private IExtension extensionObject;
        
        /// <summary>
        /// Because lv is required, it is written even when 0, so every serialized MailSpyInfo
        /// carries tag 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        public int lv
        {
            get { return this._lv; }
            set { this._lv = value; }
        }
        
        [ProtoMember(2, IsRequired = false, Name = @"player_info", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public MailSpyPlayerInfo player_info
        {
            get { return this._player_info; }
            set { this._player_info = value; }
        }
        
        /// <summary>
        /// base_res and field_res share the ItemsField type, so tags 3 and 4 alone decide which
        /// list an entry lands in when it is read.
        /// </summary>
        [ProtoMember(3, Name = @"base_res", DataFormat = DataFormat.Default)]
        public List<ItemsField> base_res
        {
            get { return this._base_res; }
        }
        
        [ProtoMember(4, Name = @"field_res", DataFormat = DataFormat.Default)]
        public List<ItemsField> field_res
        {
            get { return this._field_res; }
        }
        
        /// <summary>
        /// soldiers, traps and reinforcements all hold SoldierInfo entries; on the wire they are
        /// told apart only by tags 5, 6 and 7.
        /// </summary>
        [ProtoMember(5, Name = @"soldiers", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> soldiers
        {
            get { return this._soldiers; }
        }
        
        [ProtoMember(6, Name = @"traps", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> traps
        {
            get { return this._traps; }
        }
        
        [ProtoMember(7, Name = @"reinforcements", DataFormat = DataFormat.Default)]
        public List<SoldierInfo> reinforcements
        {
            get { return this._reinforcements; }
        }
        
        /// <summary>
        /// The four attribute lists share AttrKV and differ only by tags 8 to 11. Swapping two of
        /// these tag numbers would move attributes between categories when reading data written
        /// with the old numbers, without any error.
        /// </summary>
        [ProtoMember(8, Name = @"hero_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> hero_attrs
        {
            get { return this._hero_attrs; }
        }
        
        [ProtoMember(9, Name = @"technology_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> technology_attrs
        {
            get { return this._technology_attrs; }
        }
        
        [ProtoMember(10, Name = @"equipment_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> equipment_attrs
        {
            get { return this._equipment_attrs; }
        }
        
        [ProtoMember(11, Name = @"beast_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> beast_attrs
        {
            get { return this._beast_attrs; }
        }
        
        /// <summary>
        /// Tags 12 to 16 come after the lists in the source, but protobuf-net writes members in tag
        /// order. Tag 16 is the first that needs a two-byte key: (16 &lt;&lt; 3) | 0 = 128 encodes
        /// as 0x80 0x01, while tags 1 to 15 fit in one byte.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"player_lv", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int player_lv
        {
            get { return this._player_lv; }
            set { this._player_lv = value; }
        }
        
        [ProtoMember(13, IsRequired = false, Name = @"pet_lv", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int pet_lv
        {
            get { return this._pet_lv; }
            set { this._pet_lv = value; }
        }
        
        [ProtoMember(14, IsRequired = false, Name = @"soldier_num", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int soldier_num
        {
            get { return this._soldier_num; }
            set { this._soldier_num = value; }
        }
        
        [ProtoMember(15, IsRequired = false, Name = @"trap_num", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int trap_num
        {
            get { return this._trap_num; }
            set { this._trap_num = value; }
        }
        
        [ProtoMember(16, IsRequired = false, Name = @"reinforcement_num", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int reinforcement_num
        {
            get { return this._reinforcement_num; }
            set { this._reinforcement_num = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Nine required fields and two optional reward slots. The soldier counts are independent ints:
    /// total 100 with lost 10, injured 20 and alive 70 adds up, but the contract accepts any other
    /// mix just as well.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailMonsterInfo")]
    public class MailMonsterInfo : IExtensible
    {
        private bool _is_win;
        private bool _is_frist;
        private Position _pos;
        private int _monster_id;
        private int _lost_power;
        private int _lost_soldier;
        private int _total_soldier;
        private int _injured_soldier;
        private int _alive_solider;
        private Reward _reward = default(Reward);
        private Reward _first_reward = default(Reward);
        private IExtension extensionObject;
        
        /// <summary>
        /// Required bools are written as varints 0 or 1 even when false, so is_win = false under
        /// tag 1 becomes the two bytes 0x08 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"is_win", DataFormat = DataFormat.Default)]
        public bool is_win
        {
            get { return this._is_win; }
            set { this._is_win = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"is_frist", DataFormat = DataFormat.Default)]
        public bool is_frist
        {
            get { return this._is_frist; }
            set { this._is_frist = value; }
        }
        
        [ProtoMember(3, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }
        
        /// <summary>
        /// monster_id and the counts below are required and so are always written; a 0 here was
        /// sent explicitly, not left out.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"monster_id", DataFormat = DataFormat.TwosComplement)]
        public int monster_id
        {
            get { return this._monster_id; }
            set { this._monster_id = value; }
        }
        
        [ProtoMember(5, IsRequired = true, Name = @"lost_power", DataFormat = DataFormat.TwosComplement)]
        public int lost_power
        {
            get { return this._lost_power; }
            set { this._lost_power = value; }
        }
        
        [ProtoMember(6, IsRequired = true, Name = @"lost_soldier", DataFormat = DataFormat.TwosComplement)]
        public int lost_soldier
        {
            get { return this._lost_soldier; }
            set { this._lost_soldier = value; }
        }
        
        [ProtoMember(7, IsRequired = true, Name = @"total_soldier", DataFormat = DataFormat.TwosComplement)]
        public int total_soldier
        {
            get { return this._total_soldier; }
            set { this._total_soldier = value; }
        }
        
        [ProtoMember(8, IsRequired = true, Name = @"injured_soldier", DataFormat = DataFormat.TwosComplement)]
        public int injured_soldier
        {
            get { return this._injured_soldier; }
            set { this._injured_soldier = value; }
        }
        
        [ProtoMember(9, IsRequired = true, Name = @"alive_solider", DataFormat = DataFormat.TwosComplement)]
        public int alive_solider
        {
            get { return this._alive_solider; }
            set { this._alive_solider = value; }
        }
        
        /// <summary>
        /// reward and first_reward are separate optional slots under tags 10 and 11, and each is
        /// left out of the output while it is null.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return this._reward; }
            set { this._reward = value; }
        }
        
        [ProtoMember(11, IsRequired = false, Name = @"first_reward", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Reward first_reward
        {
            get { return this._first_reward; }
            set { this._first_reward = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Holds the winner as a bare int next to the two full sides. The contract itself doesn't link
    /// win_user_id to attack or defence, so any check that it names one of them is left to the code
    /// that reads it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FightMailReport")]
    public class FightMailReport : IExtensible
    {
        private int _win_user_id;
        /// <summary>
        /// Both sides start null and are set only by deserialization or by the caller.
        /// </summary>
        private MailFighterInfo _attack = null;
        private MailFighterInfo _defence = null;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"win_user_id", DataFormat = DataFormat.TwosComplement)]
        public int win_user_id
        {
            get { return this._win_user_id; }
            set { this._win_user_id = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"attack", DataFormat = DataFormat.Default)]
        public MailFighterInfo attack
        {
            get { return this._attack; }
            set { this._attack = value; }
        }
        
        [ProtoMember(3, IsRequired = true, Name = @"defence", DataFormat = DataFormat.Default)]
        public MailFighterInfo defence
        {
            get { return this._defence; }
            set { this._defence = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Describes one side of a battle. Its scalar fields give identity, standing and losses,
    /// soldier_record gives totals per soldier type, and units gives per-unit breakdowns whose
    /// SoldierRecordRate rows hold float factors rather than counts. Optional extras are the
    /// reward, cfg_id, pet and icon.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailFighterInfo")]
    public class MailFighterInfo : IExtensible
    {
        private int _id;
        private string _name;
        private string _union_name;
        private int _power;
        private Position _pos;
        private int _destoryed;
        private int _losted;
        private int _harm;
        private int _alive;
        private int _trap_losted;
        private Reward _reward = null;
        private int _cfg_id = default(int);
        private PetInfo _petinfo = null;
        private int _icon = default(int);
        private readonly List<AttrKV> _army_attrs = new List<AttrKV>();
        private readonly List<SoldierRecord> _soldier_record = new List<SoldierRecord>();
        private readonly List<FightUnit> _units = new List<FightUnit>();
        private IExtension extensionObject;
        
        /// <summary>
        /// Ten required fields, under tags 1, 2 and 4 to 11, are written in every message even when
        /// zero; the fields from tag 12 on are optional or repeated.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        /// <summary>
        /// Tag 3 is not assigned in this class, so a tag-3 field on the wire is kept in the
        /// extension object rather than mapped to a property.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"union_name", DataFormat = DataFormat.Default)]
        public string union_name
        {
            get { return this._union_name; }
            set { this._union_name = value; }
        }
        
        [ProtoMember(5, IsRequired = true, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return this._power; }
            set { this._power = value; }
        }
        
        [ProtoMember(6, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }
        
        [ProtoMember(7, IsRequired = true, Name = @"destoryed", DataFormat = DataFormat.TwosComplement)]
        public int destoryed
        {
            get { return this._destoryed; }
            set { this._destoryed = value; }
        }
        
        [ProtoMember(8, IsRequired = true, Name = @"losted", DataFormat = DataFormat.TwosComplement)]
        public int losted
        {
            get { return this._losted; }
            set { this._losted = value; }
        }
        
        [ProtoMember(9, IsRequired = true, Name = @"harm", DataFormat = DataFormat.TwosComplement)]
        public int harm
        {
            get { return this._harm; }
            set { this._harm = value; }
        }
        
        [ProtoMember(10, IsRequired = true, Name = @"alive", DataFormat = DataFormat.TwosComplement)]
        public int alive
        {
            get { return this._alive; }
            set { this._alive = value; }
        }
        
        /// <summary>
        /// trap_losted is kept apart from losted as its own required counter; the contract doesn't
        /// derive either one from the other.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"trap_losted", DataFormat = DataFormat.TwosComplement)]
        public int trap_losted
        {
            get { return this._trap_losted; }
            set { this._trap_losted = value; }
        }
        
        [ProtoMember(12, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return this._reward; }
            set { this._reward = value; }
        }
        
        [ProtoMember(13, Name = @"army_attrs", DataFormat = DataFormat.Default)]
        public List<AttrKV> army_attrs
        {
            get { return this._army_attrs; }
        }
        
        /// <summary>
        /// Holds absolute counts per cfg_id, unlike units, whose entries hold SoldierRecordRate
        /// factors keyed by the same kind of id.
        /// </summary>
        [ProtoMember(14, Name = @"soldier_record", DataFormat = DataFormat.Default)]
        public List<SoldierRecord> soldier_record
        {
            get { return this._soldier_record; }
        }
        
        /// <summary>
        /// Optional and defaulted to 0, so a cfg_id of 0 is not written and can't be told apart
        /// from an absent one.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int cfg_id
        {
            get { return this._cfg_id; }
            set { this._cfg_id = value; }
        }
        
        [ProtoMember(16, IsRequired = false, Name = @"petinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PetInfo petinfo
        {
            get { return this._petinfo; }
            set { this._petinfo = value; }
        }
        
        /// <summary>
        /// Entries keep their wire order when read; nothing here merges or de-duplicates units that
        /// share a pid.
        /// </summary>
        [ProtoMember(17, Name = @"units", DataFormat = DataFormat.Default)]
        public List<FightUnit> units
        {
            get { return this._units; }
        }
        
        /// <summary>
        /// Tag 18 needs a two-byte key: (18 &lt;&lt; 3) | 0 = 144 encodes as 0x90 0x01.
        /// </summary>
        [ProtoMember(18, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Pairs a required pid and name with a list of SoldierRecordRate rows. Nothing here stops two
    /// rows from sharing a cfg_id, and repeated rows are kept in the order they were read.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FightUnit")]
    public class FightUnit : IExtensible
    {
        private int _pid;
        private string _name;
        private readonly List<SoldierRecordRate> _soldier_record = new List<SoldierRecordRate>();
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"pid", DataFormat = DataFormat.TwosComplement)]
        public int pid
        {
            get { return this._pid; }
            set { this._pid = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        [ProtoMember(3, Name = @"soldier_record", DataFormat = DataFormat.Default)]
        public List<SoldierRecordRate> soldier_record
        {
            get { return this._soldier_record; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Pairs a cfg_id with a float factor. FixedSize stores the float as four raw IEEE-754 bytes
    /// with wire type 5, so tag 2 has key (2 &lt;&lt; 3) | 5 = 0x15 followed by exactly four bytes;
    /// for example 0.5f is 0x00 0x00 0x00 0x3F in little-endian order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SoldierRecordRate")]
    public class SoldierRecordRate : IExtensible
    {
        private int _cfg_id;
        private float _factor;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return this._cfg_id; }
            set { this._cfg_id = value; }
        }
        
        /// <summary>
        /// Since the factor is required, 0.0f is still written as five bytes, key plus four zero
        /// bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"factor", DataFormat = DataFormat.FixedSize)]
        public float factor
        {
            get { return this._factor; }
            set { this._factor = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Three required fields, cfg_id, pos and time, plus three optional ones. A remain_res of 0 is
    /// not written and reads back as 0, the same as an absent field, and reward and petinfo stay
    /// null when their tags are missing.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailResourceReport")]
    public class MailResourceReport : IExtensible
    {
        private int _cfg_id;
        private Position _pos;
        private int _time;
        private Reward _reward = null;
        private int _remain_res = default(int);
        private PetInfo _petinfo = null;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return this._cfg_id; }
            set { this._cfg_id = value; }
        }
        
        [ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = DataFormat.Default)]
        public Position pos
        {
            get { return this._pos; }
            set { this._pos = value; }
        }
        
        /// <summary>
        /// time is a plain int whose unit the contract does not fix; TwosComplement allows negative
        /// values, but each one costs ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }
        
        [ProtoMember(4, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public Reward reward
        {
            get { return this._reward; }
            set { this._reward = value; }
        }
        
        [ProtoMember(5, IsRequired = false, Name = @"remain_res", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int remain_res
        {
            get { return this._remain_res; }
            set { this._remain_res = value; }
        }
        
        [ProtoMember(6, IsRequired = false, Name = @"petinfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PetInfo petinfo
        {
            get { return this._petinfo; }
            set { this._petinfo = value; }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Five required counts per cfg_id, all written even when zero. A row with cfg_id 1001 and four
    /// zero counts becomes 0x08 0xE9 0x07, then 0x10 0x00, 0x18 0x00, 0x20 0x00, 0x28 0x00: eleven
    /// bytes before the length prefix added when it sits in a list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SoldierRecord")]
    public class SoldierRecord : IExtensible
    {
        private int _cfg_id;
        private int _kill_num;
        private int _alive_num;
        private int _hurt_num;
        private int _dead_num;
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired = true, Name = @"cfg_id", DataFormat = DataFormat.TwosComplement)]
        public int cfg_id
        {
            get { return this._cfg_id; }
            set { this._cfg_id = value; }
        }
        
        /// <summary>
        /// Nothing here checks that alive_num, hurt_num and dead_num add up to any total; each
        /// count is stored exactly as set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"kill_num", DataFormat = DataFormat.TwosComplement)]
        public int kill_num
        {
            get { return this._kill_num; }
            set { this._kill_num = value; }
        }
        
        [ProtoMember(3, IsRequired = true, Name = @"alive_num", DataFormat = DataFormat.TwosComplement)]
        public int alive_num
        {
            get { return this._alive_num; }
            set { this._alive_num = value; }
        }
        
        [ProtoMember(4, IsRequired = true, Name = @"hurt_num", DataFormat = DataFormat.TwosComplement)]
        public int hurt_num
        {
            get { return this._hurt_num; }
            set { this._hurt_num = value; }
        }
        
        [ProtoMember(5, IsRequired = true, Name = @"dead_num", DataFormat = DataFormat.TwosComplement)]
        public int dead_num
        {
            get { return this._dead_num; }
            set { this._dead_num = value; }
        }
        
        /// <summary>
        /// As in the other classes, unknown tags read into a SoldierRecord are written back out
        /// when the row is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
