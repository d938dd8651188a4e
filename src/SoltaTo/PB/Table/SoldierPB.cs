/*
 * Describes one soldier row as a protobuf-net contract with thirty-three numbered fields. Ints are
 * written as varints, floats as four-byte fixed values, and strings and nested objects as
 * length-delimited entries. Every scalar and string member is marked required, so it is written
 * even when it holds its default. The four nested-object members are optional, start as null and
 * are skipped while null. Fields this class does not declare are kept in the extension object, so
 * they survive a read-and-write round trip through it.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SoldierPB")]
    public class SoldierPB : IExtensible
    {
        /// <summary>
        /// The class has no constructor, so on a new instance this reads 0 until a setter or the
        /// deserializer assigns it; the same holds for every int and float backing field below.
        /// </summary>
        private int _ID;
        /// <summary>
        /// The number 1 is the wire identity of this value: renaming the property is harmless, but
        /// changing the number makes data written earlier land in the wrong member. TwosComplement
        /// writes a plain varint, so 300 takes two bytes (0xAC 0x02) while any negative value takes
        /// ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Starts as null, not as an empty string, on a new instance; the same holds for the other
        /// string fields.
        /// </summary>
        private string _Name;
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Model;
        [ProtoMember(3, IsRequired = true, Name = @"Model", DataFormat = DataFormat.Default)]
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        private string _Icon;
        [ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        private string _Picture;
        [ProtoMember(5, IsRequired = true, Name = @"Picture", DataFormat = DataFormat.Default)]
        public string Picture
        {
            get { return _Picture; }
            set { _Picture = value; }
        }

        private int _Type;
        [ProtoMember(6, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _Lv;
        [ProtoMember(7, IsRequired = true, Name = @"Lv", DataFormat = DataFormat.TwosComplement)]
        public int Lv
        {
            get { return _Lv; }
            set { _Lv = value; }
        }

        private int _Atk;
        [ProtoMember(8, IsRequired = true, Name = @"Atk", DataFormat = DataFormat.TwosComplement)]
        public int Atk
        {
            get { return _Atk; }
            set { _Atk = value; }
        }

        private int _Dee;
        [ProtoMember(9, IsRequired = true, Name = @"Dee", DataFormat = DataFormat.TwosComplement)]
        public int Dee
        {
            get { return _Dee; }
            set { _Dee = value; }
        }

        private int _Hp;
        [ProtoMember(10, IsRequired = true, Name = @"Hp", DataFormat = DataFormat.TwosComplement)]
        public int Hp
        {
            get { return _Hp; }
            set { _Hp = value; }
        }

        private int _AtkRange;
        [ProtoMember(11, IsRequired = true, Name = @"AtkRange", DataFormat = DataFormat.TwosComplement)]
        public int AtkRange
        {
            get { return _AtkRange; }
            set { _AtkRange = value; }
        }

        /// <summary>
        /// FixedSize floats always take four bytes on the wire (wire type 5), whatever the value,
        /// so 0.5 and 1000000 cost the same.
        /// </summary>
        private float _SpeedSer;
        [ProtoMember(12, IsRequired = true, Name = @"SpeedSer", DataFormat = DataFormat.FixedSize)]
        public float SpeedSer
        {
            get { return _SpeedSer; }
            set { _SpeedSer = value; }
        }

        private int _Speed;
        [ProtoMember(13, IsRequired = true, Name = @"Speed", DataFormat = DataFormat.TwosComplement)]
        public int Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        private int _Load;
        [ProtoMember(14, IsRequired = true, Name = @"Load", DataFormat = DataFormat.TwosComplement)]
        public int Load
        {
            get { return _Load; }
            set { _Load = value; }
        }

        private float _ConFood;
        [ProtoMember(15, IsRequired = true, Name = @"ConFood", DataFormat = DataFormat.FixedSize)]
        public float ConFood
        {
            get { return _ConFood; }
            set { _ConFood = value; }
        }

        private float _Fight;
        /// <summary>
        /// Tag 16 is the first whose key needs two bytes: (16 &lt;&lt; 3) | 5 = 133, written as
        /// 0x85 0x01. Tags 1 to 15 fit in a single key byte.
        /// </summary>
        [ProtoMember(16, IsRequired = true, Name = @"Fight", DataFormat = DataFormat.FixedSize)]
        public float Fight
        {
            get { return _Fight; }
            set { _Fight = value; }
        }

        /// <summary>
        /// Optional nested object. It starts as null, and with IsRequired false and
        /// DefaultValue(null) nothing is written for it while it stays null, so a reader can get
        /// null here and must check before use.
        /// </summary>
        private ItemList _DrillNeedItem = null;
        [ProtoMember(17, IsRequired = false, Name = @"DrillNeedItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ItemList DrillNeedItem
        {
            get { return _DrillNeedItem; }
            set { _DrillNeedItem = value; }
        }

        /// <summary>
        /// Required float under its own tag, written even when DrillNeedItem is null. The two
        /// values are not tied together by this class.
        /// </summary>
        private float _DrillConTime;
        [ProtoMember(18, IsRequired = true, Name = @"DrillConTime", DataFormat = DataFormat.FixedSize)]
        public float DrillConTime
        {
            get { return _DrillConTime; }
            set { _DrillConTime = value; }
        }

        private int _Skill1;
        [ProtoMember(19, IsRequired = true, Name = @"Skill1", DataFormat = DataFormat.TwosComplement)]
        public int Skill1
        {
            get { return _Skill1; }
            set { _Skill1 = value; }
        }

        private int _Skill2;
        [ProtoMember(20, IsRequired = true, Name = @"Skill2", DataFormat = DataFormat.TwosComplement)]
        public int Skill2
        {
            get { return _Skill2; }
            set { _Skill2 = value; }
        }

        private int _Skill3;
        [ProtoMember(21, IsRequired = true, Name = @"Skill3", DataFormat = DataFormat.TwosComplement)]
        public int Skill3
        {
            get { return _Skill3; }
            set { _Skill3 = value; }
        }

        /// <summary>
        /// Same optional, null-by-default pattern as DrillNeedItem, under tag 22. Its required
        /// float partner at tag 23 is still written when this is null.
        /// </summary>
        private ItemList _CureNeedItem = null;
        [ProtoMember(22, IsRequired = false, Name = @"CureNeedItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public ItemList CureNeedItem
        {
            get { return _CureNeedItem; }
            set { _CureNeedItem = value; }
        }

        private float _CureConTime;
        [ProtoMember(23, IsRequired = true, Name = @"CureConTime", DataFormat = DataFormat.FixedSize)]
        public float CureConTime
        {
            get { return _CureConTime; }
            set { _CureConTime = value; }
        }

        private int _Sort;
        [ProtoMember(24, IsRequired = true, Name = @"Sort", DataFormat = DataFormat.TwosComplement)]
        public int Sort
        {
            get { return _Sort; }
            set { _Sort = value; }
        }

        private int _AttackSort;
        [ProtoMember(25, IsRequired = true, Name = @"AttackSort", DataFormat = DataFormat.TwosComplement)]
        public int AttackSort
        {
            get { return _AttackSort; }
            set { _AttackSort = value; }
        }

        private int _DefendSort;
        [ProtoMember(26, IsRequired = true, Name = @"DefendSort", DataFormat = DataFormat.TwosComplement)]
        public int DefendSort
        {
            get { return _DefendSort; }
            set { _DefendSort = value; }
        }

        /// <summary>
        /// Held as a string and written length-delimited, unlike the int Lv, so no numeric range is
        /// checked on it here.
        /// </summary>
        private string _Unlockedlv;
        [ProtoMember(27, IsRequired = true, Name = @"Unlockedlv", DataFormat = DataFormat.Default)]
        public string Unlockedlv
        {
            get { return _Unlockedlv; }
            set { _Unlockedlv = value; }
        }

        private int _CanMarch;
        [ProtoMember(28, IsRequired = true, Name = @"CanMarch", DataFormat = DataFormat.TwosComplement)]
        public int CanMarch
        {
            get { return _CanMarch; }
            set { _CanMarch = value; }
        }

        /// <summary>
        /// Optional nested object under tag 29. Like the other nested members it is omitted from
        /// the output while null.
        /// </summary>
        private SoldierAttributeList _SoldierAttribute = null;
        [ProtoMember(29, IsRequired = false, Name = @"SoldierAttribute", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public SoldierAttributeList SoldierAttribute
        {
            get { return _SoldierAttribute; }
            set { _SoldierAttribute = value; }
        }

        private int _KillSoldierPoints;
        [ProtoMember(30, IsRequired = true, Name = @"KillSoldierPoints", DataFormat = DataFormat.TwosComplement)]
        public int KillSoldierPoints
        {
            get { return _KillSoldierPoints; }
            set { _KillSoldierPoints = value; }
        }

        private int _SortType;
        [ProtoMember(31, IsRequired = true, Name = @"SortType", DataFormat = DataFormat.TwosComplement)]
        public int SortType
        {
            get { return _SortType; }
            set { _SortType = value; }
        }

        /// <summary>
        /// A nested KvString object rather than a plain string. It is optional and null by default,
        /// so nothing is written unless it is assigned; SoldierSkillPB.Desc is a plain string and
        /// is not interchangeable with this on the wire.
        /// </summary>
        private KvString _Desc = null;
        [ProtoMember(32, IsRequired = false, Name = @"Desc", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public KvString Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }

        /// <summary>
        /// Highest tag in this contract is 33. A new member needs an unused number above it,
        /// because reusing a number would make older data load into the new member.
        /// </summary>
        private int _BuildAllySpeed;
        [ProtoMember(33, IsRequired = true, Name = @"BuildAllySpeed", DataFormat = DataFormat.TwosComplement)]
        public int BuildAllySpeed
        {
            get { return _BuildAllySpeed; }
            set { _BuildAllySpeed = value; }
        }
        /// <summary>
        /// Store for fields read from the wire that this contract does not declare. It stays null
        /// until something asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it can only be reached through an IExtensible
        /// reference. Extensible.GetExtensionObject creates the store through the ref only when
        /// createIfMissing is true, and otherwise returns whatever is already there.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
