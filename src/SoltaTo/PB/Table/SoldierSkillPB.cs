/*
 * Describes one soldier skill row as a protobuf-net contract with eleven required fields. Ints are
 * written as varints and strings as length-delimited entries. Because every member is required,
 * each is written even when it holds its default. Unknown fields are kept in the extension object
 * for round trips.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [Serializable, ProtoContract(Name = @"SoldierSkillPB")]
    public class SoldierSkillPB : IExtensible
    {
        private int _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Name;
        [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Icon;
        [ProtoMember(3, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        /// <summary>
        /// SkillType and ActionType are bare int codes. This class accepts and round-trips any int
        /// for them, so valid values are not enforced here.
        /// </summary>
        private int _SkillType;
        [ProtoMember(4, IsRequired = true, Name = @"SkillType", DataFormat = DataFormat.TwosComplement)]
        public int SkillType
        {
            get { return _SkillType; }
            set { _SkillType = value; }
        }

        private int _ActionType;
        [ProtoMember(5, IsRequired = true, Name = @"ActionType", DataFormat = DataFormat.TwosComplement)]
        public int ActionType
        {
            get { return _ActionType; }
            set { _ActionType = value; }
        }

        /// <summary>
        /// An int, so only whole numbers can be stored, and a negative value costs ten bytes on the
        /// wire.
        /// </summary>
        private int _Percent;
        [ProtoMember(6, IsRequired = true, Name = @"Percent", DataFormat = DataFormat.TwosComplement)]
        public int Percent
        {
            get { return _Percent; }
            set { _Percent = value; }
        }

        private AddAttributeField _AddValue;
        /// <summary>
        /// Tag 7 is required and uses its type's default encoding. The field is never initialised,
        /// so a new instance holds that type's default value.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"AddValue", DataFormat = DataFormat.Default)]
        public AddAttributeField AddValue
        {
            get { return _AddValue; }
            set { _AddValue = value; }
        }

        private int _Target2ndDam;
        [ProtoMember(8, IsRequired = true, Name = @"Target2ndDam", DataFormat = DataFormat.TwosComplement)]
        public int Target2ndDam
        {
            get { return _Target2ndDam; }
            set { _Target2ndDam = value; }
        }

        private int _AtkFre;
        [ProtoMember(9, IsRequired = true, Name = @"AtkFre", DataFormat = DataFormat.TwosComplement)]
        public int AtkFre
        {
            get { return _AtkFre; }
            set { _AtkFre = value; }
        }

        private int _ShareTrapDam;
        [ProtoMember(10, IsRequired = true, Name = @"ShareTrapDam", DataFormat = DataFormat.TwosComplement)]
        public int ShareTrapDam
        {
            get { return _ShareTrapDam; }
            set { _ShareTrapDam = value; }
        }

        /// <summary>
        /// A plain string here, unlike SoldierPB.Desc, which is a nested KvString object.
        /// </summary>
        private string _Desc;
        [ProtoMember(11, IsRequired = true, Name = @"Desc", DataFormat = DataFormat.Default)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        /// <summary>
        /// Keeps undeclared wire fields so re-serializing does not drop them. It is created lazily
        /// through the interface method below.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
