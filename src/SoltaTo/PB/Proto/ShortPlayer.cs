/*
 * Protobuf-net message describing a player with seven int fields and one string name, tagged 1 to
 * 8 in alphabetical order of field name. It carries no DEF number of its own. Every field is
 * optional with a declared default, so a freshly built instance serializes to nothing, and a
 * reader gets 0 or an empty string for whatever the sender left out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"ShortPlayer")]
    public class ShortPlayer : IExtensible
    {
        private int _exp;
        /// <summary>
        /// Tag 1; because existing tags identify data already on the wire, a new field slotted
        /// between these names would need a new unused tag rather than renumbering the others.
        /// </summary>
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _icon_id;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"icon_id", DataFormat = DataFormat.TwosComplement)]
        public int icon_id
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }

        /// <summary>
        /// id sits at tag 3, so a reader expecting it at tag 1 would get exp instead.
        /// </summary>
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _kill_level;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"kill_level", DataFormat = DataFormat.TwosComplement)]
        public int kill_level
        {
            get { return _kill_level; }
            set { _kill_level = value; }
        }

        private int _level;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _max_exp;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"max_exp", DataFormat = DataFormat.TwosComplement)]
        public int max_exp
        {
            get { return _max_exp; }
            set { _max_exp = value; }
        }

        /// <summary>
        /// name starts as an empty string; an empty name equals the DefaultValue and is not
        /// written, so it reads back as empty, not null.
        /// </summary>
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
        public int union_id
        {
            get { return _union_id; }
            set { _union_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
