/*
 * A protobuf-net record describing a union with sixteen optional fields at tags 1 to 16: five
 * strings, ten ints and one nested BitPlayer. It declares no DEF constant. Strings start empty and
 * boss starts null, and any field equal to its default is left out of the encoded bytes, so unset
 * and default look the same to a reader.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace SoltaTo.PB.Proto
{
    [Serializable, ProtoContract(Name = @"UnionInfo")]
    public class UnionInfo : IExtensible
    {
        /// <summary>
        /// A null assignment is skipped when encoding, so the peer reads it back as the empty
        /// string, not null.
        /// </summary>
        private string _announce = "";
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"announce", DataFormat = DataFormat.Default)]
        public string announce
        {
            get { return _announce; }
            set { _announce = value; }
        }

        /// <summary>
        /// Stays null unless tag 2 is set or decoded; check it before using BitPlayer members.
        /// </summary>
        private BitPlayer _boss = null;
        [ProtoMember(2, IsRequired = false, Name = @"boss", DataFormat = DataFormat.Default)]
        public BitPlayer boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        /// <summary>
        /// cur_num and max_num (tag 10) are stored separately; nothing in this type keeps cur_num
        /// at or below max_num.
        /// </summary>
        private int _cur_num;
        [DefaultValue(0)]
        [ProtoMember(3, IsRequired = false, Name = @"cur_num", DataFormat = DataFormat.TwosComplement)]
        public int cur_num
        {
            get { return _cur_num; }
            set { _cur_num = value; }
        }

        /// <summary>
        /// exp and max_exp (tag 9) are likewise independent; anyone computing exp / max_exp must
        /// guard against max_exp being 0, its default.
        /// </summary>
        private int _exp;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private string _flag = "";
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// 0 is the default id and is not encoded, so a union with id 0 cannot be told apart from
        /// one whose id was never set.
        /// </summary>
        private int _id;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A plain int with no enum attached, so language values are not checked here.
        /// </summary>
        private int _lang;
        [DefaultValue(0)]
        [ProtoMember(7, IsRequired = false, Name = @"lang", DataFormat = DataFormat.TwosComplement)]
        public int lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        private int _level;
        [DefaultValue(0)]
        [ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _max_exp;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"max_exp", DataFormat = DataFormat.TwosComplement)]
        public int max_exp
        {
            get { return _max_exp; }
            set { _max_exp = value; }
        }

        private int _max_num;
        [DefaultValue(0)]
        [ProtoMember(10, IsRequired = false, Name = @"max_num", DataFormat = DataFormat.TwosComplement)]
        public int max_num
        {
            get { return _max_num; }
            set { _max_num = value; }
        }

        private string _name = "";
        [DefaultValue("")]
        [ProtoMember(11, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _power;
        [DefaultValue(0)]
        [ProtoMember(12, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// self_score and union_score (tag 15) are separate ints; neither is derived from the other
        /// in this type.
        /// </summary>
        private int _self_score;
        [DefaultValue(0)]
        [ProtoMember(13, IsRequired = false, Name = @"self_score", DataFormat = DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }

        private string _short_name = "";
        [DefaultValue("")]
        [ProtoMember(14, IsRequired = false, Name = @"short_name", DataFormat = DataFormat.Default)]
        public string short_name
        {
            get { return _short_name; }
            set { _short_name = value; }
        }

        private int _union_score;
        [DefaultValue(0)]
        [ProtoMember(15, IsRequired = false, Name = @"union_score", DataFormat = DataFormat.TwosComplement)]
        public int union_score
        {
            get { return _union_score; }
            set { _union_score = value; }
        }

        /// <summary>
        /// Tag 16 is the first needing a two-byte field key: (16 &lt;&lt; 3) | 2 = 130 exceeds 127,
        /// so a non-empty bugle costs one byte more than a field at tags 1 to 15.
        /// </summary>
        private string _bugle = "";
        [DefaultValue("")]
        [ProtoMember(16, IsRequired = false, Name = @"bugle", DataFormat = DataFormat.Default)]
        public string bugle
        {
            get { return _bugle; }
            set { _bugle = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
