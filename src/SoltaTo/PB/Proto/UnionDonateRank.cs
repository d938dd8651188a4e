/*
 * A protobuf-net record used as one row of UnionDonateRankResp.items: five optional ints and one
 * optional string at tags 1 to 6, no DEF constant, and unknown fields kept in extensionObject.
 * Every field has a default, so a row with all zeros and an empty name encodes to nothing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionDonateRank")]
    public class UnionDonateRank : IExtensible
    {
        private int _icon_id;
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = @"icon_id", DataFormat = DataFormat.TwosComplement)]
        public int icon_id
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }

        private int _normal_grade;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"normal_grade", DataFormat = DataFormat.TwosComplement)]
        public int normal_grade
        {
            get { return _normal_grade; }
            set { _normal_grade = value; }
        }

        /// <summary>
        /// Starts as the empty string; an empty name is not encoded, and a decoded message without
        /// tag 3 keeps the empty string rather than null.
        /// </summary>
        private string _player_name = "";
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"player_name", DataFormat = DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }

        private int _power;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        private int _score;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// A negative user_id would cost ten bytes on the wire under TwosComplement, while ids up
        /// to 127 take one byte.
        /// </summary>
        private int _user_id;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
        public int user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
