/*
 * Protobuf-net message describing a player with six int fields and a string name at tags 1 through
 * 7, with no DEF number. Its id, name and union_id share names with ShortPlayer's fields but sit
 * at different tags (3, 5 and 7 here versus 3, 7 and 8 there), so the bytes of one type do not
 * decode correctly as the other.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"SimplePlayer")]
    public class SimplePlayer : IExtensible
    {
        private int _city_level;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"city_level", DataFormat = DataFormat.TwosComplement)]
        public int city_level
        {
            get { return _city_level; }
            set { _city_level = value; }
        }

        private int _icon;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _id;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// An int with DefaultValue(0): a language of 0 is not sent, and an absent field reads as
        /// 0.
        /// </summary>
        private int _language;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"language", DataFormat = DataFormat.TwosComplement)]
        public int language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Empty by default and skipped on write when empty.
        /// </summary>
        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// power is an int with TwosComplement encoding, so it is limited to the int range; values
        /// past int.MaxValue cannot be stored here.
        /// </summary>
        private int _power;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        private int _union_id;
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"union_id", DataFormat = DataFormat.TwosComplement)]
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
