/*
 * One row of the clickable skill table with eight required members at tags 1 to 8. ID,
 * TalentTechID, Type, Cooldown and Value are varint ints; Name, BuffName and SkillDesc are
 * strings. Because they are required, each int is written even when it is 0.
 */
using System;
using ProtoBuf;
namespace SoltaTo.PB.Table
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClickableSkillPB")]
    public  class ClickableSkillPB : global::ProtoBuf.IExtensible
    {
        private int _ID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _TalentTechID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TalentTechID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TalentTechID
        {
            get { return _TalentTechID; }
            set { _TalentTechID = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _Type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// Stored as text, not as an id, so a row refers to its buff by name.
        /// </summary>
        private string _BuffName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"BuffName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BuffName
        {
            get { return _BuffName; }
            set { _BuffName = value; }
        }
        /// <summary>
        /// The unit is not defined in this class. The int is kept as read, and a negative value
        /// would still round-trip, at ten bytes on the wire.
        /// </summary>
        private int _Cooldown;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"Cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Cooldown
        {
            get { return _Cooldown; }
            set { _Cooldown = value; }
        }
        /// <summary>
        /// An int, so fractional amounts cannot be stored at tag 7 without changing the field type
        /// and breaking existing data.
        /// </summary>
        private int _Value;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        private string _SkillDesc;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"SkillDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SkillDesc
        {
            get { return _SkillDesc; }
            set { _SkillDesc = value; }
        }
        /// <summary>
        /// Created on demand; it keeps tags beyond 1 to 8 that appear in the data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
